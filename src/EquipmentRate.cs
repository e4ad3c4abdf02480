/*
 * Rates the device into a cached static tier from its CPU core count.
 */
using UnityEngine;

public class EquipmentRate {

    /// <summary>
    /// 0 ： none; 1: low; 2 : mid; 3 : hight;
    /// </summary>
    public enum EPR {None = 0,Low = 1,Mid = 2,Hight =3};
	
	public static EPR currentEPR = EPR.None;
	
	public EquipmentRate()
	{
		
	}
	public static void InitERP()
	{
		int processorCount = SystemInfo.processorCount;
		// One core gives Low, exactly two Mid, three or more Hight; e.g. four cores gives Hight.
		if(processorCount < 2)
		{
			currentEPR = EPR.Low;
		}
		else if(processorCount == 2)
		{
			currentEPR = EPR.Mid;
		}
		else
		{
			currentEPR = EPR.Hight;
		}
    }
	
	public static EPR GetEPR()
	{
		// None means not yet computed, so the first call fills the cache.
		if(currentEPR == EPR.None)
		{
			InitERP();
		}
		return currentEPR;
	}
}
