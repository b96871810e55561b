using UnityEngine;
using Xunit;

public class XPTests
{
	[Fact]
	public void LevelUpIsSavedAtOnceAndItsParticleGoesOffThreeSecondsLater()
	{
		Player.StartAs("Sting", false, () =>
		{
			PlayerPrefs.SetInt("Level_Sting", 1);
			PlayerPrefs.SetFloat("Experience_Sting", 0.95f);
		});
		GameObject particle = Player_Particles.instance.particleFX[1];
		Assert.Contains("sound levelUp", Player.Type("call XPManager AddExperience"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level_Sting"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("Experience_Sting"));
		Assert.True(particle.activeSelf);
		Player.Type("wait 2.8");
		Assert.True(particle.activeSelf);
		Player.Type("wait 0.3");
		Assert.False(particle.activeSelf);
	}
}
