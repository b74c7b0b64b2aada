using System.Windows.Forms;

namespace fendaLin.Applications.ixdeDor
{
	/// <summary>
	/// Asks for the card's PIN once, before a batch is signed.
	/// </summary>
	public partial class FormPIN : Form
	{
		public FormPIN()
		{
			InitializeComponent();
		}

		public string PIN
		{
			get { return textBoxPIN.Text; }
		}
	}
}
