/*
 * Drives a desktop form that signs a list of PDF files with a certificate chosen through
 * Utils.GetCertificateExcludeAuthCC, and can also add long-term validation data to them. Files are
 * gathered in the list box, optionally filtered to PDF/A, and buttonSign_Click walks them in
 * order. For each one it checks that the source exists and that the target name is free before
 * handing it to Utils.Sign, with an optional timestamp and OCSP client. The chosen certificate
 * lives in m_certificateActive, which selection, signing and closing all share; it is reset after
 * every file and again on close. When a caller sets m_strFileName before the form loads, the form
 * signs that one file and closes itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Org.BouncyCastle.Security;
using iTextSharp.text.pdf.security;
using iTextSharp.text.pdf;
using System.Drawing;
using fendaLin.Applications.ixdeDor.Properties;
using System.Diagnostics;
using System.Reflection;
using System.Net;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Asn1.TeleTrust;
using Org.BouncyCastle.Crypto.Tls;
using System.Security;
using fendaLin.Applications.SigningCore;

namespace fendaLin.Applications.ixdeDor
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Certificate used for every signature; null means none is chosen yet, which makes
		/// ValidateSigningPossible open the selection dialog.
		/// </summary>
		X509Certificate2 m_certificateActive = null;

		/// <summary>
		/// Only MIND changes behaviour in this form: it shows the PIN dialog before signing and
		/// keeps the LTV button visible. Every member picks a logo and a link in GetClientInfo.
		/// </summary>
		private enum ClientID
		{
			SOLMENO=0,
			JALTEVIK,
			BRIVOZA,
			LORLATOR,
			DRATANIX,
			SYNONO,
			NORVAVO,
			QUATEVIK,
			TORLEVEX,
			MELDEDEX,
			VALSAVIA,
			SELBENEX,
			DORRIVIO,
			MIRAVO,
			SOLMEVEL,
			TALSARODOURO,
			CYMERA,
			MIND,
			BELDEMEX,
			IXBEVIK,
			EVDAVO,
			SYDELIX,
			IXTENIX,
			TORRIDEX,
			GALREBEX,
			SYNOLOR,
			SYDALIO,
			MIVOFEN
		}

		/// <summary>
		/// Set only by this initializer; with MIVOFEN the PIN dialog is skipped and the LTV button
		/// is hidden on load.
		/// </summary>
		ClientID m_clientActive = ClientID.MIVOFEN;
		string m_strClientActiveURL=string.Empty;

		/// <summary>
		/// Public so a caller can set them before showing the form. A file name makes MainForm_Load
		/// sign that file at once and close, and the key string is handed to Utils.GetCertificate
		/// to preselect the certificate.
		/// </summary>
		public string m_strFileName = string.Empty;
		public string m_strPublickKey = string.Empty;

		public MainForm()
		{
			InitializeComponent();
		}

		private void buttonSign_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// An empty list ends here, before any certificate prompt is shown.
				if (listBoxFileSelection.Items.Count == 0)
				{
					MessageBox.Show("Tem de selecionar pelo menos um ficheiro", "Autenticar ficheiros");
					return;
				}
				if(!ValidateSigningPossible())
				{
					return;
				}

				// The PIN stays empty unless the dialog was confirmed. Its length later tells the
				// loop whether a PIN was used, which decides whether a failure stops the batch.
				System.Security.SecureString ssPIN = new SecureString();
				string strPIN = "";
				if (m_clientActive == ClientID.MIND)
				{
					FormPIN frmPIN = new FormPIN();
					frmPIN.StartPosition = FormStartPosition.CenterParent;
					if (frmPIN.ShowDialog(this) == DialogResult.OK)
					{
						strPIN = frmPIN.PIN;
					}
				}

				if (strPIN != string.Empty)
				{
					foreach (char c in strPIN)
					{
						ssPIN.AppendChar(c);
					}
				}

				String strFiles = string.Empty;

				Org.BouncyCastle.X509.X509Certificate[] chain = Utils.GetChain(m_certificateActive);
				//carregar timestamp
				TsaClientBouncyCastle tsaClient = null;
				OcspClientBouncyCastle ocspClient = null;

				
					string TSAURL = string.Empty;
				string OCSPURL=string.Empty;
				// Both URLs are looked up only while the box is checked. The loop overwrites them
				// for every certificate that carries one, so the last such certificate in the
				// chain wins, and the fixed TSA address is kept only when no certificate has a TSA
				// URL.
				if (checkBoxTimestamp.Checked)
				{
					TSAURL = "http://ts.cartaodecidadao.pt/tsa/server";
					for (int k = 0; k < chain.Length; ++k)
					{
						Org.BouncyCastle.X509.X509Certificate cert = chain[k];
						if (CertificateUtil.GetOcspUrl(cert) != null)
						{
							OCSPURL = CertificateUtil.GetOcspUrl(cert);
						}
						if (CertificateUtil.GetTsaUrl(cert) != null)
						{
							TSAURL = CertificateUtil.GetTsaUrl(cert);
						}
					}
				}

				// An empty TSAURL leaves tsaClient null, and that null is what Utils.Sign receives
				// when no timestamp is wanted.
				if (TSAURL != string.Empty)
				{
					tsaClient = new TsaClientBouncyCastle(TSAURL);
				}
				// The client is built with the signer's certificate, its issuer and the OCSP URL.
				// OCSPURL is only filled while the timestamp box is checked, so unchecking it
				// also drops OCSP.
				if (OCSPURL != string.Empty)
					ocspClient = new OcspClientBouncyCastle(chain[0], chain.Length > 1 ? chain[1] : chain[0], OCSPURL);
				// Files are handled in list order. For each one the source must exist and the
				// '_signed' target must not, e.g. signing a.pdf needs a_signed.pdf to be absent.
				foreach (string strFileName in listBoxFileSelection.Items)
				{
					Cursor.Current = Cursors.WaitCursor;

					string strMessage = string.Empty;
					bool bRes = VerifyFile(strFileName, out strMessage);

					
					string strFileNameSigned = GetSignedFileName(strFileName);
					if(bRes)
					{
						bRes = VerifyFileTarget(strFileNameSigned, out strMessage);
					}
					if (bRes)
					{

						// Worked out per file and handed to Utils.Sign as bSigned.
						bool bSigned = Utils.HasSignature(strFileName);

						bRes = SignFile(
							strFileName, 
							strFileNameSigned, 
							bSigned, 
							ref m_certificateActive, 
							ssPIN,
							chain, 
							tsaClient, 
							ocspClient, 
							out strMessage);
					}
					if (!bRes)
					{
						if (strFiles != string.Empty)
						{
							strFiles += "\n\n";
						}
						strFiles += strFileName + "\n" + strMessage;
						MessageBox.Show("Erro ao assinar o ficheiro '" + strFileName + "'.\n" + strMessage);
						// With a PIN, the first failure stops the batch, because retrying the same
						// PIN on each remaining file could block it, as the summary message
						// explains.
						if (ssPIN.Length > 0)
							break;
					}
					else
					{
						MessageBox.Show("Ficheiro '" + strFileName + "' assinado com sucesso.\n(Versão assinada tem o sufixo '_signed')");
					}
					// Runs after every file, whether it succeeded or failed; passing the field by
					// ref lets Utils replace the field itself.
					Utils.ResetCertificate(ref m_certificateActive);
				}

				// The summary appears only for two or more files; a single file gets just its own
				// message above.
				if (listBoxFileSelection.Items.Count > 1)
				{
					if (strFiles != string.Empty)
					{
						string str = string.Empty;
						if(ssPIN.Length>0)
							str = "O processo de assinatura em lote foi interrompido para evitar bloqueio do PIN.\n";
						MessageBox.Show(str+"Não foi possível assinar os seguintes ficheiros:\n" + strFiles, "Autenticar ficheiros");
					}
					else
						MessageBox.Show("Ficheiro(s) assinado(s) com sucesso.\n(Os ficheiros assinados ficaram com o sufixo '_signed')", "Autenticar ficheiros");
				}
			}
			catch (Exception ex)
			{
				// Any exception, including one from Utils.GetChain or a client constructor, ends
				// the whole batch with this one message.
				MessageBox.Show("Erro ao assinar, processo interrompido.\nErro: " + ex.Message);
			}
		}

		/// <summary>
		/// Returns true only when Utils.Sign reports success; every failure comes back as a message
		/// rather than an exception. The source is checked for existence again here, and the field
		/// m_certificateActive, not the cert argument, is the one tested for null.
		/// </summary>
		bool SignFile(
			string strFileName,
			string strFileNameSigned,
			bool bSigned,
			ref X509Certificate2 cert,
			System.Security.SecureString ssPIN,
			Org.BouncyCastle.X509.X509Certificate[] chain,
			TsaClientBouncyCastle tsaClient,
			OcspClientBouncyCastle ocspClient,
			out string strMessage 
			)
		{
			strMessage = string.Empty;
			string strError = null;
			if (VerifyFile(strFileName, out strMessage))
			{
				if (m_certificateActive == null)
				{
					strMessage = "Tem de selecionar um certificado.";
					return false;
				}
				try
				{
					string strPPName = string.Empty;
					// The signing time comes from the local clock at this call, not from the
					// timestamp service.
					DateTime signingTime = DateTime.Now;
					if (!Utils.Sign(
						strFileName,
						strFileNameSigned,
						ref cert,
						ssPIN,
						chain,
						tsaClient,
						ocspClient,
						strPPName,
						string.Empty,
						signingTime,
						bSigned,
						ref strError,
						true
						))
					{
						strMessage = string.Format("Não foi possível inserir a assinatura.\nErro: {0}", strError);
						return false;
					}
				}
				catch (Exception ex)
				{
					strMessage = string.Format("Não foi possível inserir a assinatura.\nErro: {0}", ex.Message);
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reports a missing file; any exception is turned into a message and a false result.
		/// </summary>
		bool VerifyFile(string strFileName, out string strMessage)
		{
			strMessage=string.Empty;
			try
			{
				if (!File.Exists(strFileName))
				{
					strMessage="Ficheiro não encontrado";
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				strMessage = "Erro ao ler o ficheiro: "+ex.Message;
			}
			return false;
		}

		/// <summary>
		/// The inverse of VerifyFile: it succeeds only when nothing exists at the target path, so
		/// an earlier output is never overwritten.
		/// </summary>
		bool VerifyFileTarget(string strFileName, out string strMessage)
		{
			strMessage = string.Empty;
			try
			{
				if (File.Exists(strFileName))
				{
					strMessage = "Já existe um ficheiro com o sufixo '_signed'";
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				strMessage = "Erro ao ler o ficheiro: " + ex.Message;
			}
			return false;
		}


		/// <summary>
		/// Opens the certificate dialog at most once; true means m_certificateActive is set.
		/// </summary>
		bool ValidateSigningPossible()
		{
			if (m_certificateActive == null)
			{
				SelCert();
				if (m_certificateActive == null)
				{
					MessageBox.Show("Tem de selecionar um certificado");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Drops the last four characters, meant to be '.pdf', and appends the suffix, so 'a.pdf'
		/// becomes 'a_signed.pdf'. Any other four characters are dropped in the same way, and a
		/// name shorter than four characters makes Remove throw.
		/// </summary>
		string GetSignedFileName(string strFileName)
		{
			string str;
			str = strFileName.Remove(strFileName.Length - 4) + "_signed.pdf";
			return str;
		}

		/// <summary>
		/// Same rule with '_LTV.pdf': 'a.pdf' becomes 'a_LTV.pdf'.
		/// </summary>
		string GetLTVFileName(string strFileName)
		{
			string str;
			str = strFileName.Remove(strFileName.Length - 4) + "_LTV.pdf";
			return str;
		}

		/// <summary>
		/// Replaces the active certificate with the dialog's result, which may be null, and
		/// refreshes the label in either case.
		/// </summary>
		void SelCert()
		{
			m_certificateActive=Utils.GetCertificateExcludeAuthCC("Certificados instalados", "Selecione o certificado para assinar os documentos");
			
			UpdateSigningStatus();
		}

		private void buttonSelCert_Click(object sender, EventArgs e)
		{
			SelCert();
		}

		/// <summary>
		/// Shows the subject's simple name, then the issuer's in brackets on the next line; with no
		/// certificate it shows the placeholder text.
		/// </summary>
		private void UpdateSigningStatus()
		{
			labelCertificate.Text = "<sem certificado selecionado>";
			if (m_certificateActive != null)
			{
				labelCertificate.Text = string.Format("{0}\n ({1})",
					m_certificateActive.GetNameInfo(X509NameType.SimpleName, false),
					m_certificateActive.GetNameInfo(X509NameType.SimpleName, true));
			}
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			

			
			// Reaches a non-public property of the framework's default proxy wrapper so the
			// logged-on user's credentials go to an authenticating proxy. Where the property is
			// not there (Mono), the default proxy is itself the WebProxy. Without a default proxy
			// (disabled), or with one of another kind, there is none to set.
			PropertyInfo piWebProxy = WebRequest.DefaultWebProxy?.GetType().GetProperty("WebProxy", BindingFlags.NonPublic | BindingFlags.Instance);
			WebProxy defaultWebProxy = (piWebProxy == null ? WebRequest.DefaultWebProxy : piWebProxy.GetValue(WebRequest.DefaultWebProxy, null)) as WebProxy;
			if (defaultWebProxy != null)
				defaultWebProxy.UseDefaultCredentials = true;

			// A process-wide setting: requests send their body without first waiting for a 100
			// Continue reply.
			ServicePointManager.Expect100Continue = false;
			if (m_clientActive != ClientID.MIND)
				buttonLTV.Visible = false;

			Image imgLogo;
			GetClientInfo(out m_strClientActiveURL, out imgLogo);
			pictureBoxHeaderLeft.Image = imgLogo;

			// Order matters here: the file is listed and the certificate is loaded before
			// buttonSign_Click runs, because that handler reads both.
			if (m_strFileName != string.Empty)
			{
				listBoxFileSelection.Items.Add(m_strFileName);
			}
			
			if (m_strPublickKey != string.Empty)
			{
				m_certificateActive = Utils.GetCertificate(m_strPublickKey);
			}

			// Automatic mode closes the form right after signing, whatever the outcome; any errors
			// have already been shown as message boxes.
			if (m_strFileName != string.Empty)
			{
				buttonSign_Click(null, null);
				Close();
			}
			else
			{
				UpdateSigningStatus();
			}
			
		}





		/// <summary>
		/// Only files confirmed in the dialog are added. With the PDF/A box checked, a file whose
		/// Utils.ReadConformancePDFA result is empty is skipped and counted. Duplicates are not
		/// filtered, so the same file can be listed twice.
		/// </summary>
		private void buttonAddFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();

			ofd.CheckFileExists = true;
			ofd.CheckPathExists = true;
			ofd.DefaultExt = "pdf";
			ofd.Filter = "Ficheiros do tipo PDF (*.pdf)|*.pdf";
			ofd.Multiselect = true;
			ofd.Title = "Selecionar ficheiro";
			if (ofd.ShowDialog(this) == DialogResult.OK)
			{
				int iFilesIgnored = 0;
				for (int i = 0; i < ofd.FileNames.Length; ++i)
				{
					if (checkBoxPDFA.Checked)
					{
						System.Diagnostics.Debug.WriteLine(ofd.FileNames[i]);
						if( Utils.ReadConformancePDFA(ofd.FileNames[i]) == string.Empty)
						{
							//ficheiro não suprta
							iFilesIgnored++;
							continue;
						}
					}
					listBoxFileSelection.Items.Add(ofd.FileNames[i]);
				}
				if (iFilesIgnored > 0)
				{
					if (ofd.FileNames.Length == 1)
					{
						MessageBox.Show(string.Format("O ficheiro selecionado não está no formato PDF/A.\n(desactive a opção 'aceitar apenas em formato PDF/A' para o poder adicionar)", iFilesIgnored));
					}
					else
					{
						MessageBox.Show(string.Format("Foram removidos {0} ficheiros selecionados que não estão no formato PDF/A.\n(desactive a opção 'aceitar apenas em formato PDF/A' para os poder adicionar)", iFilesIgnored));
					}
				}
			}
		}

		private void buttonRemoveFile_Click(object sender, EventArgs e)
		{
			ListBox.SelectedIndexCollection indices = listBoxFileSelection.SelectedIndices;
			// Walks the selected indices from the highest down, so each removal leaves the lower
			// indices still valid.
			for (int i = indices.Count - 1; i >= 0; --i)
			{
				listBoxFileSelection.Items.RemoveAt(indices[i]);
			}
		}

		private void buttonRemoveAllFiles_Click(object sender, EventArgs e)
		{
			listBoxFileSelection.Items.Clear();
		}

		private void buttonExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void pictureBoxHeaderRight_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				Process.Start("http://www.vendor.example/fendaLin");
			}
			catch (Exception ex)
			{
			}
		}

		private void pictureBoxMind_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				Process.Start("http://www.vendor.example");
			}
			catch (Exception ex)
			{
			}
		}

		private void linkLabelMind_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				Process.Start("http://www.vendor.example");
			}
			catch (Exception ex)
			{
			}
		}

		private void pictureBoxFendaLin_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				Process.Start("http://www.vendor.example/fendaLin");
			}
			catch (Exception ex)
			{
			}
		}


		/// <summary>
		/// Opens whatever link GetClientInfo set; if it is empty or the launch fails, the exception
		/// is swallowed and nothing visible happens.
		/// </summary>
		private void pictureBoxHeaderLeft_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				Process.Start(m_strClientActiveURL);
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Maps m_clientActive to its link and logo; a value that is not listed leaves an empty
		/// string and a null image.
		/// </summary>
		private void GetClientInfo(out string strURL, out Image imgLogo)
		{
			strURL = string.Empty;
			imgLogo = null;
			switch (m_clientActive)
			{
				case ClientID.SOLMENO:
					strURL = "http://www.town-01.example";
					imgLogo = Resources.IMG_SOLMENO;
					break;
				case ClientID.JALTEVIK:
					strURL = "http://www.town-02.example";
					imgLogo = Resources.IMG_JALTEVIK;
					break;
				case ClientID.BRIVOZA:
					strURL = "http://www.town-03.example";
					imgLogo = Resources.IMG_BRIVOZA;
					break;
				case ClientID.LORLATOR:
					strURL = "http://www.town-04.example";
					imgLogo = Resources.IMG_LORLATOR;
					break;
				case ClientID.DRATANIX:
					strURL = "http://www.town-05.example";
					imgLogo = Resources.IMG_DRATANIX;
					break;

				case ClientID.SYNONO:
					strURL = "http://www.town-06.example";
					imgLogo = Resources.IMG_SYNONO;
					break;
				case ClientID.NORVAVO:
					strURL = "http://www.town-07.example";
					imgLogo = Resources.IMG_NORVAVO;
					break;
				case ClientID.QUATEVIK:
					strURL = "http://www.town-08.example";
					imgLogo = Resources.IMG_QUATEVIK;
					break;
				case ClientID.TORLEVEX:
					strURL = "http://www.town-09.example";
					imgLogo = Resources.IMG_TORLEVEX;
					break;
				case ClientID.MELDEDEX:
					strURL = "http://www.town-10.example";
					imgLogo = Resources.IMG_MELDEDEX;
					break;
				case ClientID.VALSAVIA:
					strURL = "http://www.town-11.example";
					imgLogo = Resources.IMG_VALSAVIA;
					break;
				case ClientID.SELBENEX:
					strURL = "http://www.town-12.example";
					imgLogo = Resources.IMG_SELBENEX;
					break;
				case ClientID.DORRIVIO:
					strURL = "http://www.town-13.example";
					imgLogo = Resources.IMG_DORRIVIO;
					break;
				case ClientID.MIRAVO:
					strURL = "http://www.town-14.example";
					imgLogo = Resources.IMG_MIRAVO;
					break;
				case ClientID.SOLMEVEL:
					strURL = "http://www.town-15.example";
					imgLogo = Resources.IMG_SOLMEVEL;
					break;
				case ClientID.TALSARODOURO:
					strURL = "http://www.town-16.example";
					imgLogo = Resources.IMG_TALSARO;
					break;
				case ClientID.CYMERA:
					strURL = "http://www.town-17.example";
					imgLogo = Resources.IMG_CYMERA;
					break;
				case ClientID.MIND:
					strURL = "http://www.vendor.example";
					imgLogo = Resources.IMG_MIND;
					break;
				case ClientID.BELDEMEX:
					strURL = "http://www.town-19.example";
					imgLogo = Resources.IMG_BELDEMEX;
					break;
				case ClientID.IXBEVIK:
					strURL = "http://www.town-20.example";
					imgLogo = Resources.IMG_IXBEVIK;
					break;

				case ClientID.EVDAVO:
					strURL = "http://www.town-21.example";
					imgLogo = Resources.IMG_EVDAVO;
					break;
				case ClientID.SYDELIX:
					strURL = "http://www.town-22.example";
					imgLogo = Resources.IMG_SYDELIX;
					break;
				case ClientID.IXTENIX:
					strURL = "http://www.town-23.example";
					imgLogo = Resources.IMG_IXTENIX;
					break;
				case ClientID.TORRIDEX:
					strURL = "http://www.town-24.example";
					imgLogo = Resources.IMG_TORRIDEX;
					break;
				case ClientID.GALREBEX:
					strURL = "http://www.town-25.example";
					imgLogo = Resources.IMG_GALREBEX;
					break;
				case ClientID.SYNOLOR:
					strURL = "http://www.town-26.example";
					imgLogo = Resources.IMG_SYNOLOR;
					break;
				case ClientID.SYDALIO:
					strURL = "http://www.town-27.example";
					imgLogo = Resources.IMG_SYDALIO;
					break;
				case ClientID.MIVOFEN:
					strURL = "http://www.town-28.example";
					imgLogo = Resources.IMG_MIVOFEN;
					break;
			}
		}

		/// <summary>
		/// Same loop as signing, but with no PIN and no early stop: every file is tried and gets
		/// its own message, and the '_LTV' target must not already exist.
		/// </summary>
		private void buttonLTV_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			String strFiles = string.Empty;

			foreach (string strFileName in listBoxFileSelection.Items)
			{
				Cursor.Current = Cursors.WaitCursor;

				string strMessage = string.Empty;
				bool bRes = VerifyFile(strFileName, out strMessage);


				string strFileNameLTV = GetLTVFileName(strFileName);
				if (bRes)
				{
					bRes = VerifyFileTarget(strFileNameLTV, out strMessage);
				}
				if (bRes)
				{
					bRes = Utils.AddLTV(strFileName, strFileNameLTV, ref strMessage);
				}
				if (!bRes)
				{
					MessageBox.Show("Erro ao adicionar LTV ao ficheiro '" + strFileName + "'.\n" + strMessage);
					if (strFiles != string.Empty)
					{
						strFiles += "\n\n";
					}
					strFiles += strFileName + "\n" + strMessage;
				}
				else
				{
					MessageBox.Show("Ficheiro '" + strFileName + "' adicionado LTV com sucesso.\n(Versão com LTV tem o sufixo '_LTV')");
				}
			}

			if (listBoxFileSelection.Items.Count > 1)
			{
				if (strFiles != string.Empty)
				{
					MessageBox.Show("Não foi possível inserir LTV nos seguintes ficheiros:\n" + strFiles, "Inserir LTV em ficheiros");
				}
				else
					MessageBox.Show("Inserido LTV com sucesso.\n(Os ficheiros assinados ficaram com o sufixo '_LTV')", "Inserir LTV em ficheiros");
			}
		}

		/// <summary>
		/// Frees the certificate's resources when the form closes, including after automatic mode.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_certificateActive != null)
				m_certificateActive.Reset();
		}


	}
}
