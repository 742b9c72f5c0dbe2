/*
 * Editor-created asset with no methods, holding the chosen save slot, a load mode and lookup
 * arrays; other code reads and writes these fields directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Mono.Data.Sqlite;
using Newtonsoft.Json;
[CreateAssetMenu(menuName = "AboutGame/new DataSave", fileName = "DataSave")]
public class DataSave : ScriptableObject
{
  [Header("当前选择的存档内容")]
  [Tooltip("当前选择的存档内容")]
  public int n;//当前选择的存档内容


  [Header("是否需要加载存档")]
  [Tooltip("是否需要加载存档,0为无操作，1为读档，2为新档")]
  public int isLoad;//是否需要加载存档


  [Header("全列表")]
  public NPCTag[] TagList;
  public GoldType[] GoldTypeList;
  public MindLight [] MindList;
  public Sprite[] SpriteList;
  public Equipment[] EquipmentList;
 

}
