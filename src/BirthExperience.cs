/*
 * Builds an NPC's backstory in three stages: a random root Experience from birth, one random
 * follow-up for youth, then one for how the NPC entered the space. Each stage appends its intro
 * text and grants tags to the NPC. The finished text goes into both the NPC's birth and record
 * fields. Awake publishes the component as Instance, so it must have run before GetBirthExperience
 * is reached through it.
 */
using UnityEngine;

public class BirthExperience : MonoBehaviour
{
    public static BirthExperience Instance { get; private set; }
    public Experience[] birth;
    private void Awake()
    {
        Instance = this;
    }

    public void GetBirthExperience(NPCMain npc)
    {
        string _str = "";
        var _cur = birth[Random.Range(0,birth.Length)];
        _str += npc.GetNPCName() + _cur.ExpIntroduce + "\n\n";
        foreach (var item in _cur.highTag)
        {
            npc.AddTag(item);
        }
        foreach(var item in _cur.lowTag)
        {
            // Random.Range with ints excludes the top, so this draws 0–99 and passes on 21 values:
            // about a 21% chance per low tag.
            if(Random.Range(0, 100)<= 20)
            {
                npc.AddTag(item);            
            }        
        }
        if (_cur.nToOneTag != null && _cur.nToOneTag.Length > 0)
        {
            npc.AddTag(_cur.nToOneTag[Random.Range(0, _cur.nToOneTag.Length)]);
        }
        // Each stage's nextExperience must hold at least one entry, or this index pick fails.
        _cur = _cur.nextExperience[Random.Range(0, _cur.nextExperience.Length)];
        _str += "青年时期，"+npc.GetNPCName() + _cur.ExpIntroduce + "\n\n";
        foreach (var item in _cur.highTag)
        {
            npc.AddTag(item);
        }
        foreach (var item in _cur.lowTag)
        {
            if (Random.Range(0, 100) <= 20)
            {
                npc.AddTag(item);
            }
        }
        if (_cur.nToOneTag != null && _cur.nToOneTag.Length > 0)
        {
            npc.AddTag(_cur.nToOneTag[Random.Range(0, _cur.nToOneTag.Length)]);
        }
        _cur = _cur.nextExperience[Random.Range(0, _cur.nextExperience.Length)];
        _str += "进入主神空间的契机是，"+npc.GetNPCName() + _cur.ExpIntroduce + "\n\n";
        foreach (var item in _cur.highTag)
        {
            npc.AddTag(item);
        }
        foreach (var item in _cur.lowTag)
        {
            if (Random.Range(0, 100) <= 20)
            {
                npc.AddTag(item);
            }
        }
        if (_cur.nToOneTag != null && _cur.nToOneTag.Length > 0)
        {
            npc.AddTag(_cur.nToOneTag[Random.Range(0, _cur.nToOneTag.Length)]);
        }
        npc.birth = _str+"\n";
        npc.NPCRecord = _str+"\n";
    }
}
