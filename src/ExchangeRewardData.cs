/*
 * Serializable holder for thirteen integers, all zero at creation.
 */
using UnityEngine;

[System.Serializable]
public class ExchangeRewardData{
    public int[] exchangeRewardsArray = new int[13];

}
