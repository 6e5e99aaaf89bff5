/*
 * Measures a cooldown in wall-clock seconds since the last Reset, and a new timer starts ready.
 * Example: with 60 seconds and a Reset 20 seconds ago, 40 remain and IsReady is false.
 */
using System;

public class Timer {
	private DateTime lastTime;
	private double coolTime;
	
	public Timer(double time) {
		lastTime = DateTime.MinValue;
		coolTime = time;
	}
	
	public double GetRemainedTime() {
		double time = SubtractTime.TotalSeconds;
		return (time < coolTime) ? coolTime - time : 0;
	}
	
	public bool IsReady() {
		return SubtractTime.TotalSeconds > coolTime;
	}
	
	public void Reset() {
		lastTime = DateTime.Now;
	}
	
	private TimeSpan SubtractTime	{ get { return DateTime.Now.Subtract(lastTime); } }
}
