/*
 * Combines three factors into Time.timeScale through a lazily created singleton: pause, hang-up
 * and a free zoom multiplier. Each setter updates its own factor and writes the product. Setting
 * either flag gives 0, and clearing both restores the zoom: with zoom 0.5 and neither flag set,
 * timeScale is 0.5.
 */
using UnityEngine;

public class TimeScale
{
	private static TimeScale instance;

	private float hangUp=1;
	private float pause=1;
	private float timeZoom=1;

	private TimeScale()
	{
		hangUp=1;
		pause=1;
		timeZoom=1;
	}
	public static TimeScale Instance
	{
		get
		{
			if(instance==null)
			{
				instance=new TimeScale();
			}
			return instance;
		}
	}

	public static bool Pasue
	{
		get{
			return Instance.pause<=0;
		}
		set{
			if(value)
			{
				Instance.pause=0;
			}
			else{
				Instance.pause=1;
			}
			Time.timeScale=Instance.pause*
				Instance.hangUp*
				Instance.timeZoom;
		}
	}
	public static bool HangUp
	{
		get{
			return Instance.hangUp<=0;
		}
		set{
			if(value)
			{
				Instance.hangUp=0;
			}
			else{
				Instance.hangUp=1;
			}

			Time.timeScale=Instance.pause*
				Instance.hangUp*
				Instance.timeZoom;
		}
	}
	public static float TimeZoom
	{
		get{
			return Instance.timeZoom;
		}
		set{
			// The zoom is not clamped and only takes effect once both flags are clear.
			Instance.timeZoom=value;
			Time.timeScale=Instance.pause*
				Instance.hangUp*
				Instance.timeZoom;
		}
	}
}
