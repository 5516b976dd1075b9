using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Ralnozo.Serialization
{
	// ***********************************************************
	// SAVING CLASS TO STREAM
	// ***********************************************************
	[Serializable]
	public class SavedDataObject
	{
		/// <summary>
		/// BinaryFormatter stores this field by name, so renaming it stops existing .lorviro files from
		/// loading.
		/// </summary>
		public Image imageLogo;
	}
}

namespace Ralnozo.Serialization
{
	/// <summary>
	/// Form that stores a chosen image in a serialized file and reads it back.
	/// </summary>
	public class FormImageXML : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox_source;
		private System.Windows.Forms.Button button_encode;
		private System.Windows.Forms.PictureBox pictureBox_target;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.CheckBox  checkBoxResize;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// *********************************************************
		// CONSTRUCTOR - creates a new FormImageXML Instance
		// *********************************************************
		public FormImageXML()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox_source = new System.Windows.Forms.PictureBox();
			this.button_encode = new System.Windows.Forms.Button();
			this.pictureBox_target = new System.Windows.Forms.PictureBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.checkBoxResize = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// pictureBox_source
			// 
			this.pictureBox_source.Location = new System.Drawing.Point(24, 24);
			this.pictureBox_source.Name = "pictureBox_source";
			this.pictureBox_source.Size = new System.Drawing.Size(120, 120);
			this.pictureBox_source.TabIndex = 0;
			this.pictureBox_source.TabStop = false;
			// 
			// button_encode
			// 
			this.button_encode.Location = new System.Drawing.Point(160, 64);
			this.button_encode.Name = "button_encode";
			this.button_encode.Size = new System.Drawing.Size(80, 23);
			this.button_encode.TabIndex = 1;
			this.button_encode.Text = "Process  >>";
			this.button_encode.Click += new System.EventHandler(this.button_encode_Click);
			// 
			// pictureBox_target
			// 
			this.pictureBox_target.Location = new System.Drawing.Point(264, 24);
			this.pictureBox_target.Name = "pictureBox_target";
			this.pictureBox_target.Size = new System.Drawing.Size(120, 120);
			this.pictureBox_target.TabIndex = 2;
			this.pictureBox_target.TabStop = false;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "bmp";
			this.openFileDialog.Filter = "Bitmap files (*.bmp)|*.bmp|Jpeg files (*.jpg)|*.jpg|Gif files (*.gif)|*.gif|All files (*.*)|*.*";
			this.openFileDialog.Title = "لطفا\" تصوير مورد نظر را براي کد گذاري انتخاب کنيد                                ";
			// 
			// checkBoxResize
			// 
			this.checkBoxResize.Location = new System.Drawing.Point(168, 88);
			this.checkBoxResize.Name = "checkBoxResize";
			this.checkBoxResize.Size = new System.Drawing.Size(64, 24);
			this.checkBoxResize.TabIndex = 3;
			this.checkBoxResize.Text = "Resize";
			// 
			// FormImageXML
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 165);
			this.Controls.Add(checkBoxResize);
			this.Controls.Add(this.pictureBox_target);
			this.Controls.Add(this.button_encode);
			this.Controls.Add(this.pictureBox_source);
			this.Name = "FormImageXML";
			this.Text = "Image Encoder";
			this.ResumeLayout(false);
		}
		#endregion

		// *********************************************************
		// APPLICATION MAIN ENTRY - instantiates the form object
		// *********************************************************
		[STAThread]
		private static void Main() 
		{
			Application.Run(new FormImageXML());
		}

		// *********************************************************
		// PROCESS - CLICK - MAIN PROCESSING OCCURS HERE
		// *********************************************************
		private void button_encode_Click(object sender, System.EventArgs e)
		{

			// The temporary .bmp and the .lorviro file below use relative names, so they land in the
			// current directory.
			openFileDialog.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				//* Get the image or Bitmap file from Select Dialog **
				Image sourceImage = Image.FromFile(openFileDialog.FileName);

				//** Save Image ( Bitmap file ) to Another format **
				pictureBox_source.Image=sourceImage;

				Bitmap resizedBitmap;
				if(checkBoxResize.Checked)
				{
					// Scales to exactly 112x112 whatever the source proportions, so a 224x112
					// image comes out squashed.
					Image resizedImage = new Bitmap(sourceImage, new Size(112, 112));
					resizedBitmap = (Bitmap)resizedImage;
				}
				else
				{
					// Without resizing, the picked image itself is saved, so it must be a Bitmap
					// for this cast.
					resizedBitmap = (Bitmap)sourceImage;
				}

				string tempFilename = Guid.NewGuid().ToString() + ".bmp";
				resizedBitmap.Save(tempFilename, System.Drawing.Imaging.ImageFormat.Bmp); 

				// Convert Back into an image for the next Step
				Image resizedImage2;
				// Image.FromFile keeps the file locked until disposed, so the pixels are copied
				// into a new Bitmap and the file image is disposed here; otherwise the File.Delete
				// below would fail.
				using (Image fileImage = Image.FromFile (tempFilename))
				{
					resizedImage2 = new Bitmap(fileImage);
				}

				//** Save Image to a Stream, save the stream as image *
				pictureBox_target.Image = resizedImage2;
				SaveImage(resizedImage2 , "Ralnozo.Resources.lorviro");

				// Lets the target picture box paint before the file is read back and the message
				// box blocks.
				Application.DoEvents();
				// Reading back the file just written shows it was stored; on failure the source
				// box gets null.
				pictureBox_source.Image=LoadImage("Ralnozo.Resources.lorviro");
				MessageBox.Show("Ralnozo.Resources.lorviro Saved!");

				// Tidy up the temporary file
				File.Delete(tempFilename);
			}
		}

		// === Save Image to Stream
		// ***********************************************************
		// SAVE DATA
		// ***********************************************************
		private void SaveImage(Image sourceImage, string targetFileName)
		{
			SavedDataObject myObject = new SavedDataObject();
			myObject.imageLogo= sourceImage;
			
			IFormatter formatter = new BinaryFormatter();
			// FileMode.Create overwrites any earlier file of this name.
			FileStream stream = new FileStream(targetFileName, FileMode.Create);
			formatter.Serialize (stream, myObject);
			stream.Close();
		}
	
		// LOAD Image
		// ***********************************************************
		// LOAD DATA
		// ***********************************************************
		public static Image LoadImage(string sourceFileName)
		{
			Image imageLogo = null;
			try
			{
				IFormatter formatter = new BinaryFormatter();
				formatter.Binder = new ImageBinder();
				FileStream stream = new FileStream (sourceFileName, FileMode.Open, FileAccess.Read);
				SavedDataObject myObject =(SavedDataObject)(formatter.Deserialize(stream));
				imageLogo =myObject.imageLogo;
				stream.Close();
				return imageLogo;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.ToString ());
				return null;
			}
		}

		// Only the types an image file holds may be read back
		private sealed class ImageBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Only these three type names are bound, and the assembly name is ignored; any
				// other type throws, and LoadImage catches that, shows it and returns null.
				if (typeName == typeof(SavedDataObject).FullName)
					return typeof(SavedDataObject);
				if (typeName == typeof(Bitmap).FullName)
					return typeof(Bitmap);
				if (typeName == typeof(System.Drawing.Imaging.Metafile).FullName)
					return typeof(System.Drawing.Imaging.Metafile);
				throw new SerializationException("Unexpected type in image file: " + typeName);
			}
		}
	} // end form class
} // end namespace
