// Stand-in for Windows' certificate selection dialog (System.Security's X509Certificate2UI),
// which Mono leaves unimplemented. Compiled into the program under the same full name so that
// Utils' call binds to it: a plain dialog listing the certificates it is given.
using System.Windows.Forms;

namespace System.Security.Cryptography.X509Certificates
{
	public static class X509Certificate2UI
	{
		public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag)
		{
			Form form = new Form();
			form.Text = title;
			form.ClientSize = new Drawing.Size(480, 260);
			form.StartPosition = FormStartPosition.CenterParent;
			Label label = new Label();
			label.Text = message;
			label.SetBounds(10, 10, 460, 20);
			ListBox list = new ListBox();
			list.SetBounds(10, 35, 460, 180);
			list.SelectionMode = selectionFlag == X509SelectionFlag.MultiSelection ? SelectionMode.MultiExtended : SelectionMode.One;
			foreach (X509Certificate2 cert in certificates)
				list.Items.Add(cert.GetNameInfo(X509NameType.SimpleName, false) + " (" + cert.GetNameInfo(X509NameType.SimpleName, true) + ")");
			if (list.Items.Count > 0)
				list.SelectedIndex = 0;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(314, 225, 75, 25);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(395, 225, 75, 25);
			form.Controls.AddRange(new Control[] { label, list, ok, cancel });
			form.AcceptButton = ok;
			form.CancelButton = cancel;

			X509Certificate2Collection selected = new X509Certificate2Collection();
			if (form.ShowDialog() == DialogResult.OK)
				foreach (int index in list.SelectedIndices)
					selected.Add(certificates[index]);
			form.Dispose();
			return selected;
		}
	}
}
