/*
 * Group gathers a team's NPCs into a unit and caches two values derived from its members: the
 * summed power and the action cost per attack. After changing npcs, callers need to run
 * UpdateInfo, because GetAttacker draws a random number below the cached allPower and then walks
 * the members in list order. The constructor names the group by picking at random from one of
 * CombatProcessor's name arrays. The array is chosen by the owning team's name and by the boolean
 * flag. TeamInformation wraps a TeamMain with its groups and team-level counters, and a Group
 * reads its team's name through team.team.
 */
using System.Collections.Generic;
using UnityEngine;

public class Group
{
   public string groupName;//大队名
   public List<NPCMain> npcs;//组员
   public TeamInformation team;//所属队组
   public float allGold;//所有人持有金币数之和
   public int myType;//所属类型(0、不属于任何类型)
   public int allPower;//所有成员能力值之和
   public int actionPoint;//每次攻击需要消耗的能量值(4、[0-2]人;3、[3-6]人;2、[7-12]人;1、[13-n]人)

   /// <summary>
   /// 重置组合的总战斗力
   /// </summary>
   public void ResetPower()
   {
      // allPower is cleared first so that repeated calls do not pile up. Each npcPower is cast to
      // int, which drops any fraction; for example, powers 2.7 and 3.9 add up to 5.
      this.allPower = 0;
      for (int i=0;i< this.npcs.Count; i++)
      {
         this.allPower += (int)this.npcs[i].npcPower;
      }
   }

   /// <summary>
   /// 更新组合的总战斗力和行动消耗
   /// </summary>
   public void UpdateInfo()
   {
      int peopleNum = this.npcs.Count;
      // Power is recomputed here as well, so this one call refreshes both cached values after the
      // membership changes.
      this.ResetPower();
      // An empty group also falls into this first branch.
      if (peopleNum < 3)
      {//[0-2]人;4
         this.actionPoint = 4;
      }
      else if (peopleNum < 7)
      {//[3-6]人;3
         this.actionPoint = 3;
      }
      else if (peopleNum < 13)
      {//[7-12]人;2
         this.actionPoint = 2;
      }
      else
      {//[13-n]人;1
         this.actionPoint = 1;
      }
   }

   /// <summary>
   /// 设置所属类别
   /// </summary>
   /// <param name="newType"></param>
   public void SetMyType(int newType)
   {
      this.myType = newType;
   }

   public Group(TeamInformation _team, bool isCanHappyName)
   {
      npcs = new List<NPCMain>();
      this.team = _team;
      this.myType = 0;
      this.allPower = 0;
      this.allGold = 0;
      this.actionPoint = 0;
      // The flag chooses between two parallel sets of name arrays. A team name that matches no
      // case leaves groupName null.
      if (isCanHappyName)
      {
         switch (this.team.team.teamName)
         {
            case "森洲队":
               // With int arguments, Random.Range excludes its maximum, so the index runs from 0
               // to Length-1.
               this.groupName = CombatProcessor.szdhGroupName[Random.Range(0, CombatProcessor.szdhGroupName.Length)];
               break;
            case "印洲队":
               this.groupName = CombatProcessor.yzdhGroupName[Random.Range(0, CombatProcessor.yzdhGroupName.Length)];
               break;
            case "恶魔队":
               this.groupName = CombatProcessor.emdhGroupName[Random.Range(0, CombatProcessor.emdhGroupName.Length)];
               break;
            case "南炎洲队":
               this.groupName = CombatProcessor.nyzdhGroupName[Random.Range(0, CombatProcessor.nyzdhGroupName.Length)];
               break;
            case "中州队":
               this.groupName = CombatProcessor.zzdhGroupName[Random.Range(0, CombatProcessor.zzdhGroupName.Length)];
               break;
            case "北冰洲队":
               this.groupName = CombatProcessor.bbzdhGroupName[Random.Range(0, CombatProcessor.bbzdhGroupName.Length)];
               break;
            case "东海队":
               this.groupName = CombatProcessor.dhdhGroupName[Random.Range(0, CombatProcessor.dhdhGroupName.Length)];
               break;
            default:
               break;
         }
      }
      else
      {
         switch (this.team.team.teamName)
         {
            case "森洲队":
               this.groupName = CombatProcessor.szdGroupName[Random.Range(0, CombatProcessor.szdGroupName.Length)];
               break;
            case "印洲队":
               this.groupName = CombatProcessor.yzdGroupName[Random.Range(0, CombatProcessor.yzdGroupName.Length)];
               break;
            case "恶魔队":
               this.groupName = CombatProcessor.emdGroupName[Random.Range(0, CombatProcessor.emdGroupName.Length)];
               break;
            case "南炎洲队":
               this.groupName = CombatProcessor.nyzdGroupName[Random.Range(0, CombatProcessor.nyzdGroupName.Length)];
               break;
            case "中州队":
               this.groupName = CombatProcessor.zzdGroupName[Random.Range(0, CombatProcessor.zzdGroupName.Length)];
               break;
            case "北冰洲队":
               this.groupName = CombatProcessor.bbzdGroupName[Random.Range(0, CombatProcessor.bbzdGroupName.Length)];
               break;
            case "东海队":
               this.groupName = CombatProcessor.dhdGroupName[Random.Range(0, CombatProcessor.dhdGroupName.Length)];
               break;
            default:
               break;
         }
      }
   }

   /// <summary>
   /// 按战斗力权重随机获取当前大队中的一名NPC
   /// </summary>
   /// <returns></returns>
   public NPCMain GetAttacker()
   {
      // k is a draw from 0 to allPower-1, which the loop then spends member by member. When
      // allPower is 0, k is 0, and the loop can pick only a member whose truncated power is above
      // 0.
      int k = Random.Range(0, this.allPower);
      int j = 0;
      for (j = 0; j < this.npcs.Count; j++)
      {
         // Each member takes as many of the draws as its truncated power. Example with powers
         // [5,3]: k from 0 to 4 selects the first member, giving it five of the eight draws.
         if (k < (int)this.npcs[j].npcPower)
         {
            break;
         }
         k -= (int)this.npcs[j].npcPower;
      } 
      // j reaches Count only when no member absorbed k, for example with an empty list or when
      // every power truncates to 0. In that case the method returns null.
      if (j < this.npcs.Count)
      {
         return this.npcs[j];
      }
      else
      {
         return null;
      }
   }
}
public class TeamInformation
{
   public TeamMain team;//队伍
   public List<Group> groups;//小队
   public int favorability;//好感度
   public int influence;//影响力
   public int schedule;//每个小队的轮回日程表
   public int scheduleMax;//最大轮回值
   public int roundPower;//该轮可以动作的小队战斗力之和
   public int teamNumber;//队伍序号
   public float killNum;//击杀数
   public float goldPoint;//金币总数
   public bool isAlive;//是否存活

   /// <summary>
   /// teamNumber, killNum, goldPoint and isAlive keep their default values here, so SetTeamNumber
   /// assigns the number after construction.
   /// </summary>
   public TeamInformation(TeamMain _team, int _scheduleMax)
   {
      groups = new List<Group>();
      this.team = _team;
      this.roundPower = 0;
      this.favorability = 0;
      this.influence = 0;
      this.schedule = 0;
      this.scheduleMax = _scheduleMax;
   }

   /// <summary>
   /// 设置队伍编号
   /// </summary>
   public void SetTeamNumber(int n)
   {
      this.teamNumber = n;
   }
}
