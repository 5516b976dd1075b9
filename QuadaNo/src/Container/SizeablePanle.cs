using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Tortevio ;
namespace QuadaNo.Container
{
	/// <summary>
	/// 
	/// </summary>
	public class SizeablePanle : System.Windows.Forms.Panel 
	{
		private System.Collections.ArrayList ControlsList = new System.Collections.ArrayList();
		private int width=0,height=0;
		public SizeablePanle()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			// 
			// SizeablePanle
			// 
			this.Resize +=new System.EventHandler(this.SizeablePanle_Resize);
			this.Paint +=new PaintEventHandler(this.SizeablePanle_Paint);
		}

		#region Events

		/// <summary>
		/// Applies the width rule to direct child controls only; nested containers are not visited.
		/// </summary>
		private void SizeablePanle_Resize(object sender, System.EventArgs e)
		{
			SameSize(this );
		}

		#endregion
		/// <summary>
		/// A Tag starting with "W" makes a child keep a fixed gap to the panel's right edge. The
		/// first time a control is seen, gap = panel width − child width is stored under its
		/// handle. For example, a 300 px child in a 400 px panel stores 100, and after the panel
		/// grows to 500 px the child becomes 500 − 100 = 400 px.
		/// </summary>
		private void SameSize(Control BaseControl)
		{
			int Width;
			int Diff;
			foreach ( Control ctrl in BaseControl.Controls)
			{
				if (ctrl.Tag!=null)
				{
					try
					{
						if (ctrl.Tag.ToString().Substring(0,1).ToUpper  () == "W")
						{
							Width = GetWidth(ctrl.Handle.ToInt32());
							if (Width == int.MinValue )
							{//آگر اندازه ای در لیست نباشد آزمن علاقمد به بزرگ شدن نیست
								Diff = this.Width - ctrl.Width   ;
								SetWidth(ctrl.Handle.ToInt32(),Diff );
								ctrl.Width = this.Width - Diff ;
							}
							else
							{//آگر در لیست باشد به ازای هر یک پیکسل تغيیر پنل آن یک پیکسل بزرگ شود 
								ctrl.Width = this.Width - Width;
							}
						}
						// A one-character Tag has no second character and is skipped here.
						if (ctrl.Tag.ToString().Length > 1 && ctrl.Tag.ToString().Substring(1,1).ToUpper  () == "H")
						{
						}
					}
					catch(Exception)
					{
						return;
					}
				}
			}
		}
		#region Methodes
		/// <summary>
		/// ControlsList holds flat pairs: the key "w"+handle followed by the value. GetWidth reads
		/// the entry right after a matching key.
		/// </summary>
		private void SetWidth(int Handel,int W)
		{
			this.ControlsList.Add("w"+Handel.ToString().Trim());
			this.ControlsList.Add(W.ToString().Trim());
			
		}
		private int GetWidth(int Handel)
		{
			for(int i=0;i<ControlsList.Count;i++)
			{
				if (ControlsList[i].ToString() == "w"+Handel.ToString()  )
				{
					return Convert.ToInt32(ControlsList[i+1].ToString()  );
				}
			}
			// int.MinValue means the handle has not been recorded yet.
			return int.MinValue;
		}
		private void SetHeight(int Handel,int H)
		{
			this.ControlsList.Add("h"+Handel.ToString().Trim());
			this.ControlsList.Add(H.ToString().Trim());
			
		}
		private int GetHeight(int Handel)
		{
			for(int i=0;i<ControlsList.Count;i++)
			{
				if (this.ControlsList[i].ToString() == "h"+Handel.ToString()  )
				{
					return Convert.ToInt32(ControlsList[i+1].ToString()  );
				}
			}
			return int.MinValue;
		}
		#endregion

		private void SizeablePanle_Paint(object sender, PaintEventArgs e)
		{
			this.height = this.Height ;
			this.width  = this.Width  ;
		}
	}
}
