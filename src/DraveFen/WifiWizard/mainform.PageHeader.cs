using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraveFen.WifiWizard
{
  /// <summary>
  /// User control that holds the header of the wizard form
  /// </summary>
  public class PageHeader : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// InitializeComponent never assigns this field. The null check in Dispose keeps disposal from
    /// throwing.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// The PictureBox control for logo2.
    /// </summary>
    private PictureBox picLogo2;

    /// <summary>
    /// Initializes a new instance of the PageHeader class.
    /// </summary>
    public PageHeader()
    {
      // Builds picLogo2 anchored on all four sides with StretchImage, so the logo stretches with
      // the header when it is resized.
      InitializeComponent();
    }


    /// <summary>
    /// Dispose method
    /// </summary>
    /// <param name="disposing">true if disposing managed components</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.picLogo2 = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.picLogo2)).BeginInit();
      this.SuspendLayout();
      // 
      // picLogo2
      // 
      this.picLogo2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.picLogo2.Image = ((System.Drawing.Image)(global::Client.ResourceImages.Logo2));
      this.picLogo2.Location = new System.Drawing.Point(0, 0);
      this.picLogo2.Name = "picLogo2";
      this.picLogo2.Size = new System.Drawing.Size(539, 47);
      this.picLogo2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picLogo2.TabIndex = 0;
      this.picLogo2.TabStop = false;
      // 
      // PageHeader
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.picLogo2);
      this.Name = "PageHeader";
      this.Size = new System.Drawing.Size(542, 50);
      ((System.ComponentModel.ISupportInitialize)(this.picLogo2)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
