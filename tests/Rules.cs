/*
 * Checks one game rule per theory, with one row for each case. The rules are the lanes a traffic
 * car may move to, the spawn interval at each player speed, each car's banking multiplier, each
 * car's price, the health bar level and the close-call label's rise.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on, one theory a rule.
/// </summary>
public class Rules : Play
{
	[Theory]
	[InlineData(-5.5f, -2f, -2f)]
	[InlineData(5.5f, 2f, 2f)]
	[InlineData(-2f, -5.5f, 2f)]
	[InlineData(2f, -2f, 5.5f)]
	public void TrafficMovesToANeighbouringLane(float lane, float left, float right)
	{
		// Twenty cars spaced 20 apart from z 1000 each start a lane change at once, and their
		// targets together must be exactly the lane's neighbours. For example, lane -2 gives -5.5
		// and 2. An edge lane has one neighbour, so Distinct collapses its pair.
		Track(1);
		var template = Find<TrafficSpawning>().trafficCarsArray[0];
		var targets = Enumerable.Range(0, 20).Select(i =>
		{
			var car = Spawn(template, lane, 1000 + i * 20).GetComponent<TrafficCarsMovement>();
			car.StartMovementProcess();
			return car.targetposition;
		});
		Assert.Equal(new[] { left, right }.Distinct(), targets.Distinct().OrderBy(x => x));
	}

	[Theory]
	[InlineData(0.3f, 4f)]
	[InlineData(0.5f, 3f)]
	[InlineData(0.85f, 2f)]
	[InlineData(1.2f, 1f)]
	[InlineData(1.55f, 0.8f)]
	[InlineData(1.9f, 0.5f)]
	public void TrafficComesSoonerAsThePlayerSpeedsUp(float speed, float interval)
	{
		// timer is set to 0 and one short frame runs, so the spawner sets it to the interval for
		// the forced speed. For example, a speed of 0.85 gives 2 s.
		var general = Track(5);
		var spawning = Find<TrafficSpawning>();
		general.car5.GetComponent<PlayerControls>().speed = speed;
		spawning.timer = 0f;
		Run("wait 0.01");
		Assert.Equal(interval, spawning.timer);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 2)]
	[InlineData(3, 5)]
	[InlineData(4, 8)]
	[InlineData(5, 10)]
	public void BankingAddsMetersTimesTheCarMultiplier(int car, int multiplier)
	{
		// The bank gets the 7 saved points plus the meters times the multiplier. For example, car
		// 3 at 20 meters banks 7 + 100 = 107.
		var general = Track(car, "POINTS=7");
		Run("wait 1");
		var meters = int.Parse(general.levelpointsLabel.text);
		Run("RestartLevelButton");
		Assert.Equal(7 + meters * multiplier, PlayerPrefs.GetInt("POINTS"));
	}

	[Theory]
	[InlineData("", 50000)]
	[InlineData("CAR2=1", 100000)]
	[InlineData("CAR2=1 CAR3=1", 200000)]
	[InlineData("CAR2=1 CAR3=1 CAR4=1", 500000)]
	public void NextUnlockIsThePriceOfTheFirstLockedCar(string owned, int target)
	{
		// Each owned flag moves the target to the price of the first car still locked.
		Track(1, owned.Split(' '));
		Assert.Equal(target, General.nextCartoUnlock);
	}

	[Theory]
	[InlineData(1, 50000)]
	[InlineData(2, 100000)]
	[InlineData(3, 200000)]
	[InlineData(4, 500000)]
	public void UnlockingACarCostsExactlyItsPrice(int counter, int price)
	{
		// Saving exactly the price and stepping counter cars forward must spend it all, leaving 0
		// points and setting CAR counter+1 to 1.
		Start(0, "POINTS=" + price);
		Run("PlayGameButton");
		for (int i = 0; i < counter; i++)
		{
			Run("Nextcar");
		}
		Run("SelectButton");
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("POINTS"), PlayerPrefs.GetInt("CAR" + (counter + 1))));
	}

	[Theory]
	[InlineData(3, 1f)]
	[InlineData(2, 0.67f)]
	[InlineData(1, 0.33f)]
	[InlineData(0, 0f)]
	public void HealthBarEasesToTheLevelOfTheHealth(int health, float level)
	{
		// Health is set after the run starts, and 1.5 s lets the bar ease to health/3 within
		// 0.011. For example, health 2 gives 0.67.
		var general = Track(1);
		General.carhealth = health;
		Run("wait 1.5");
		Assert.InRange(general.healthSprite.fillAmount, level - 0.011f, level + 0.011f);
	}

	[Theory]
	[InlineData(-5.5f, -300f, 0)]
	[InlineData(-2f, -100f, 4)]
	[InlineData(5.5f, 300f, 5)]
	public void CloseCallLabelRisesAtTheLaneOffset(float lane, float offset, int template)
	{
		// The player is moved 2.5 toward the centre of the spawn lane. The car placed 8 ahead then
		// passes close, so the rise's x follows the lane's side.
		var general = Track(1);
		var car = general.car1.transform;
		car.position = new Vector3(lane - Math.Sign(lane) * 2.5f, 0, car.position.z);
		Spawn(Find<TrafficSpawning>().trafficCarsArray[template], lane, car.position.z + 8);
		Run("wait 0.5");
		var rise = general.closeCallLabel.GetComponent<TweenPosition>();
		Assert.Equal((new Vector3(offset, 20, 0), new Vector3(offset, 80, 0), 1, 3), (rise.from, rise.to, General.closeCalls, General.carhealth));
	}
}
