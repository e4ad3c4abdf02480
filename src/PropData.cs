/*
 * Mirrors the saved purchase count and free flag of one prop slot, whose index is `propIndex`,
 * into the component. It reads `GameData.propDatas[propIndex]` on Start, on OnEnable and on every
 * Update, so the fields follow any change to the shared data one frame later at most.
 */
using UnityEngine;
using System;
/// <summary>
/// 贴片数据
/// </summary>
[System.Serializable]
public class PropInfo
{
    public PropType type;
    /// <summary>
    /// 数值
    /// </summary>
    public float value;
}

/// <summary>
/// 贴片存储数据
/// </summary>
public class PropSaveData
{
    /// <summary>
    /// 购买数量
    /// </summary>
    public int propCount;
    /// <summary>
    /// 是否免费
    /// </summary>
    public bool isFree;
}

public class PropData : MonoBehaviour
{
    public int propIndex;
    public XLocalization.StringHelper propName;
    public string propIconName;
    public PropInfo propInfo;
    public CostInfo buyCost;

    public int propCount;
    public bool isFree;

    void Start()
    {
        LoadData();
    }
    void OnEnable()
    {
        LoadData();
    }
    void Update()
    {
        LoadData();
    }
    /// <summary>
    /// 加载数据
    /// </summary>
    public void LoadData()
    {
        propCount = GameData.propDatas[propIndex].propCount;
        isFree = GameData.propDatas[propIndex].isFree;
    }
}
