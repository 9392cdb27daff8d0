using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 6: Annie walks, jumps, uses her powers, shows her state, gets hurt, climbs and rides.</summary>
public class PlayerTests : Play
{
	[Fact]
	public void Pad_walks_Annie_right_and_left_and_turns_her()
	{
		GameObject annie = Annie();

		Joystick.movementH = 1;
		Host.Seconds(0.5f);
		float x = annie.transform.position.x;
		Assert.True(x > 0.4f);
		Assert.Equal(1, annie.transform.localScale.x);

		Joystick.movementH = -1;
		Host.Seconds(0.5f);
		Assert.True(annie.transform.position.x < x - 0.4f);
		Assert.Equal(-1, annie.transform.localScale.x);
	}
}
