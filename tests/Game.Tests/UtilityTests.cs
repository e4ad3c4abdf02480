/*
 * These tests check the saved-prefs encryption and hash helpers, and that a typed Escape counts as
 * the back key for one frame only. They also check that the device rating follows the processor
 * core count.
 */
using System.Text.RegularExpressions;
using Xunit;

public class UtilityTests
{
	[Fact]
	public void SavedPrefsEncryptionRoundTripsAndHashesToSixteenHexDigits()
	{
		string secret = StringEncryption.EncryptDES("GoldCount=500", "Readyuny");
		Assert.NotEqual("GoldCount=500", secret);
		Assert.Equal("GoldCount=500", StringEncryption.DecryptDES(secret, "Readyuny"));
		// Input that is not valid base64 is returned unchanged instead of throwing.
		Assert.Equal("not base64!", StringEncryption.DecryptDES("not base64!", "Readyuny"));
		Assert.Matches(new Regex("^[0-9A-F]{16}$"), StringEncryption.GetMd5_16("123456"));
		Assert.Equal("e10adc3949ba59abbe56e057f20f883e", StringEncryption.GetMD5_32("123456", "utf-8"));
	}

	[Fact]
	public void EscapeTypedOnTheTouchScreenIsTheBackKeyForOneFrame()
	{
		using (Scene scene = new Scene())
		{
			UnityEngine.Input.PressKey(UnityEngine.KeyCode.Escape);
			Assert.True(GameInput.GetBackKeyDown());
			// A zero wait still advances a frame, which clears the key press.
			scene.Type("wait 0");
			Assert.False(GameInput.GetBackKeyDown());
		}
	}

	[Fact]
	public void DeviceRatingFollowsTheCoreCount()
	{
		// The cached rating is reset so that GetEPR works it out again: fewer than 2 cores is Low,
		// exactly 2 is Mid, and more is Hight.
		EquipmentRate.currentEPR = EquipmentRate.EPR.None;
		int cores = UnityEngine.SystemInfo.processorCount;
		EquipmentRate.EPR expected = cores < 2 ? EquipmentRate.EPR.Low : cores == 2 ? EquipmentRate.EPR.Mid : EquipmentRate.EPR.Hight;
		Assert.Equal(expected, EquipmentRate.GetEPR());
	}
}
