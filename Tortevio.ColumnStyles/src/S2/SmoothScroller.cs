/*
 * Keeps a shared WinForms timer that marks a short scrolling period: a start begins a 10 ms
 * interval, and the first tick stops it again.
 */
using System;
using System.Windows.Forms;

namespace Tortevio.ColumnStyles.S2
{
	internal class SmoothScroller
	{
		private static Timer timer;
		static SmoothScroller() 
		{
			timer = new Timer();
			timer.Interval = 10;
			timer.Tick +=new EventHandler(OnTick);
		}

		public static bool IsScrolling()
		{
			return timer.Enabled;
		}

		public static void StartScrolling()
		{
			// A start during a running interval is ignored, so the running interval is not
			// restarted.
			if (timer.Enabled) 
			{
				return;
			}
			timer.Start();
		}

		private static void OnTick(object sender, EventArgs e)
		{
			// Stopping on the first tick makes IsScrolling true for about one interval after each
			// start.
			timer.Stop();
		}
	}
}
