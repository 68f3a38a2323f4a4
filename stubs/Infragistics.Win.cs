// Stand-in for Infragistics' Windows Forms controls (Infragistics.Win.Appearance and
// Infragistics.Win.Misc.UltraLabel), which no registry serves: a plain label that shows
// the appearance the form gives it. Only the members that the form uses.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class Appearance
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public string TextHAlignAsString { get; set; }
	}
}

namespace Infragistics.Win.Misc
{
	public class UltraLabel : Label
	{
		private Appearance appearance = new Appearance();

		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				if (!value.BackColor.IsEmpty) this.BackColor = value.BackColor;
				if (!value.ForeColor.IsEmpty) this.ForeColor = value.ForeColor;
				this.TextAlign = value.TextHAlignAsString == "Center" ? ContentAlignment.TopCenter : ContentAlignment.TopLeft;
			}
		}
	}
}
