/*
 * Uses one shared 10 ms timer as a brief busy flag. StartScrolling starts it only when it is idle,
 * and IsScrolling reports true until the first Tick stops it.
 */
using System;
using System.Windows.Forms;

namespace Tortevio.ColumnStyles.S1
{
	/// <summary>
	/// Summary description for SmoothScroller.
	/// </summary>
	internal class SmoothScroller
	{
		#region Fields (1) 

		private static Timer timer;

		#endregion Fields 

		#region Constructors (1) 

		static SmoothScroller()
		{
			timer = new Timer();
			timer.Interval = 10;
			timer.Tick += new EventHandler(OnTick);
		}

		#endregion Constructors 

		#region Public Static Methods (2) 

		public static bool IsScrolling()
		{
			return timer.Enabled;
		}

		public static void StartScrolling()
		{
			if(timer.Enabled)
				return;
			timer.Start();
		}

		#endregion Public Static Methods 

		#region Private Static Methods (1) 

		private static void OnTick(object sender, EventArgs e)
		{
			// The first Tick stops the timer, so every StartScrolling call opens one interval and
			// ignores calls made while that interval is running.
			timer.Stop();
		}

		#endregion Private Static Methods 
	}
}
