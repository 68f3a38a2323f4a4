/*
 * Checks whether an installed application is older than the version advertised on an FTP server,
 * and if the user agrees, downloads it, uninstalls the old copy, installs the new one and then
 * launches a configurator executable. When the form is shown, one background worker reads the
 * installed version from the 32-bit uninstall registry hive and compares it with a version parsed
 * from a file name in the server listing. Its completion handler then launches the configurator,
 * shows an error, or starts a second worker that downloads the installer package next to the
 * running program. The download's completion handler runs the uninstall and msiexec install on the
 * UI thread, then launches the configurator and closes the form. The workers pass results through
 * fields they set on their threads, and the completion handlers read those fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Limilabs.FTP.Client;
using Microsoft.Win32;

namespace LannoTo
{
	public class frmVersionCheck : Form
	{
		/// <summary>
		/// Set when the server version is higher than the installed one, or when nothing is
		/// installed; it decides whether the update prompt appears.
		/// </summary>
		private bool bNewVersion = false;
		/// <summary>
		/// Empty means no error. Any other text makes the completion handlers show it and close the
		/// form instead of continuing.
		/// </summary>
		private string sFTPError = "";
		/// <summary>
		/// If several server files match, each one overwrites this, so it holds the version from
		/// the last matching file in listing order.
		/// </summary>
		private string sNewVersion = "";

		// Fields
		private ProgressBar pbProgress;
		private Infragistics.Win.Misc.UltraLabel lblStatus;
		private BackgroundWorker bwCheckVersion;
		private BackgroundWorker bwDownload;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel lblCurrentVersion;
		private Infragistics.Win.Misc.UltraLabel lblLatestVersion;
		private Infragistics.Win.Misc.UltraLabel lblMessage;
		private System.ComponentModel.IContainer components = null;

		public frmVersionCheck()
		{
			this.InitializeComponent();
			// The check starts on Shown so the form is already on screen when the worker begins
			// posting label and status updates.
			this.Shown += this.FrmVersionCheck_Shown;
		}

		private void FrmVersionCheck_Shown(object sender, EventArgs e)
		{
			// Launch first thread to check version
			this.bwCheckVersion = new BackgroundWorker();
			this.bwCheckVersion.WorkerReportsProgress = true;
			this.bwCheckVersion.DoWork += this.BwCheckVersion_DoWork;
			this.bwCheckVersion.RunWorkerCompleted += this.BwCheckVersion_RunWorkerCompleted;
			this.bwCheckVersion.ProgressChanged += this.BwCheckVersion_ProgressChanged;
			this.bwCheckVersion.RunWorkerAsync();
		}
		/// <summary>
		/// Called from both the worker thread and the UI thread. Empty values become placeholder
		/// text, and BeginInvoke queues the label update on the UI thread without making the worker
		/// wait.
		/// </summary>
		public void SetVersions(string p_CurrentVersion, string p_LatestVersion)
		{
			if (p_CurrentVersion == "") p_CurrentVersion = "Not installed";
			if (p_LatestVersion == "") p_LatestVersion = "Loading...";

			//Update the label based upon if its changing from the thread or the main form. 
			if (this.lblCurrentVersion.InvokeRequired)
			{
				this.lblCurrentVersion.BeginInvoke((MethodInvoker)(() => this.lblCurrentVersion.Text = p_CurrentVersion));
			}
			else
			{
				this.lblCurrentVersion.Text = p_CurrentVersion;
			}

			//Update the label based upon if its changing from the thread or the main form. 
			if (this.lblLatestVersion.InvokeRequired)
			{
				this.lblLatestVersion.BeginInvoke((MethodInvoker)(() => this.lblLatestVersion.Text = p_LatestVersion));
			}
			else
			{
				this.lblLatestVersion.Text = p_LatestVersion;
			}
		}
		private void BwCheckVersion_DoWork(object sender, DoWorkEventArgs e)
		{
			string sDisplayName = "";
			string sVersion = "";
			string AppName = @"VALVATO WMS System Manager";
			RegistryKey key;
			// Scans every uninstall entry for a DisplayName equal to AppName, ignoring case. If
			// several match, the last one's DisplayVersion wins. No match leaves sVersion empty,
			// which SetVersions shows as "Not installed".
			key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall");
			foreach (String keyName in key.GetSubKeyNames())
			{
				RegistryKey subkey = key.OpenSubKey(keyName);
				sDisplayName = subkey.GetValue("DisplayName") as string;
				if (AppName.Equals(sDisplayName, StringComparison.OrdinalIgnoreCase) == true)
				{
					sVersion = subkey.GetValue("DisplayVersion") as string;
				}
				subkey.Close();
			}
			key.Close();

			this.SetVersions(sVersion, "");


			//Check the FTP Version 
			bool bCheckBypass = false;

			if (bCheckBypass == false)
			{
				//Get the version from FTP 
				try
				{

					using (Ftp client = new Ftp())
					{
						//Update Screen
						this.bwCheckVersion.ReportProgress(-1, "Checking Server Version...");

						//Connect to FTP
						client.Connect("ftp.example");
						client.Login("FTP_USER", "FTP_PASSWORD");

						//Check server files
						List<FtpItem> dirlist = client.GetList();

						foreach (FtpItem item in dirlist)
						{
							if (item.Name.StartsWith("SystemManagerVersion"))
							{
								try
								{
									// The name is split on '-' and ".txt" is removed from the
									// second piece, so "SystemManagerVersion-2.1.0.txt" yields
									// "2.1.0". A name without a hyphen throws here, and the catch
									// below records the error.
									string[] sLocalFiles = item.Name.Split('-');
									this.sNewVersion = sLocalFiles[1].Replace(".txt", "");
									this.SetVersions(sVersion, this.sNewVersion);

									// Version compares numbers part by part, so 2.10.0 counts as
									// newer than 2.9.0, unlike a plain string comparison. Text
									// that does not parse throws and ends up in sFTPError.
									Version vNewVersion = new Version(this.sNewVersion);
									try
									{
										// An empty installed version means nothing is installed,
										// so any server version counts as new.
										if (sVersion == "")
										{
											this.bNewVersion = true;
										}
										else
										{
											Version vCurrentVersion = new Version(sVersion);
											if (vNewVersion > vCurrentVersion)
											{
												this.bNewVersion = true; //New version found 
											}
										}
									}
									catch (Exception ex)
									{
										this.sFTPError = "ERROR Getting FTP Version File. Error: " + ex.Message;
									}
								}
								catch (Exception ex)
								{
									this.sFTPError = "ERROR Getting FTP Version File. Error: " + ex.Message;
									//Ignore comparing 
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					this.sFTPError = "ERROR Getting FTP Version File. Error: " + ex.Message;
					//Ignore comparing 
				}
			}
		}
		/// <summary>
		/// Raised by the FTP client on the download worker's thread. It forwards a status string
		/// and then the percentage as user state to BwDownload_ProgressChanged.
		/// </summary>
		private void Client_Progress(object sender, ProgressEventArgs e)
		{
			this.bwDownload.ReportProgress(-1, "Downloading...");
			this.bwDownload.ReportProgress(-1, e.Percentage);
		}

		private void BwDownload_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				// Only string and long user states are used. Any exception from setting the bar,
				// such as a value outside its range, is swallowed.
				if (e.UserState is string) this.lblStatus.Text = (string)e.UserState;
				if (e.UserState is long) this.pbProgress.Value = Convert.ToInt32(e.UserState);
			}
			catch
			{
				/*IGNORE*/
			}
		}
		/// <summary>
		/// Runs on the UI thread after the download. The uninstall and install steps each catch
		/// their own errors, so the install is still attempted after a failed uninstall, and the
		/// configurator is launched either way.
		/// </summary>
		private void BwDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			//Uninstall
			try
			{
				if (this.sFTPError == "")
				{
					string sDisplayName = "";

					string sUninstallKey = "";
					string AppName = @"VALVATO WMS System Manager";
					RegistryKey key;
					key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall");
					foreach (String keyName in key.GetSubKeyNames())
					{
						RegistryKey subkey = key.OpenSubKey(keyName);
						sDisplayName = subkey.GetValue("DisplayName") as string;
						if (AppName.Equals(sDisplayName, StringComparison.OrdinalIgnoreCase) == true)
						{
							sUninstallKey = subkey.GetValue("UninstallString") as string;
						}
						subkey.Close();
					}
					key.Close();

					//Call Uninstall 
					if (sUninstallKey != "")
					{
						System.Diagnostics.Process process = new System.Diagnostics.Process();
						// The UninstallString is cut into the executable path up to and including
						// ".exe" and the product code from the first "{". For example,
						// "MsiExec.exe /I{ABC}" gives "MsiExec.exe" with arguments " /qb /x
						// {ABC}".
						process.StartInfo.FileName = sUninstallKey.Substring(0, sUninstallKey.IndexOf(".exe") + 4);
						process.StartInfo.Arguments = " /qb /x " + sUninstallKey.Substring(sUninstallKey.IndexOf("{"));
						process.StartInfo.UseShellExecute = false;
						process.StartInfo.CreateNoWindow = true;
						process.StartInfo.RedirectStandardOutput = true;
						process.StartInfo.RedirectStandardError = true;
						process.Start();

						// Both redirected streams are read to the end before WaitForExit. The UI
						// thread stays blocked until the uninstaller exits.
						process.StandardOutput.ReadToEnd();
						process.StandardError.ReadToEnd();

						process.WaitForExit();
					}
				}
				else
				{
					//FTP Error
                    MessageBox.Show(this.sFTPError, "FTP Download Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					this.Close(); //Close the form
					return;
				}

			}
			catch (Exception ex)
			{
                MessageBox.Show("Error Uninstalling the System Manager, Error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}

			//Install
			try
			{
				System.Diagnostics.Process install = new System.Diagnostics.Process();
				install.StartInfo.FileName = "msiexec.exe";
				// Installs the file that BwDownload_DoWork saved in the program's base directory,
				// for all users, with msiexec's basic UI.
				install.StartInfo.Arguments = string.Format(" /qb /i \"{0}\" ALLUSERS=1",  AppDomain.CurrentDomain.BaseDirectory + "\\SystemManager.msi");
				install.StartInfo.UseShellExecute = false;
				install.StartInfo.CreateNoWindow = true;
				install.StartInfo.RedirectStandardOutput = true;
				install.StartInfo.RedirectStandardError = true;
				install.Start();

				install.StandardOutput.ReadToEnd();
				install.StandardError.ReadToEnd();

                install.WaitForExit();
            }
            catch (Exception ex)
            {
				MessageBox.Show("Error Installing the new System Manager, Error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}

			//Launch the Config Tool
			this.LaunchConfigurator();

			this.Close(); //Close the form
		}



		/// <summary>
		/// Starts the configurator from a fixed path. A failure to start is shown in a message box
		/// instead of being thrown.
		/// </summary>
		private void LaunchConfigurator()
		{
			try
			{
				System.Diagnostics.Process.Start(@"C:\Program Files (x86)\VALVATO\VALVATO WMS System Manager\VALVATO.Installer.Configurator.exe");
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error Launching the Configurator, Error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Runs on a worker thread. Any connect, login or download failure is stored in sFTPError
		/// for BwDownload_RunWorkerCompleted to act on.
		/// </summary>
		private void BwDownload_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				//Reset error if any
				this.sFTPError = "";

				using (Ftp client = new Ftp())
				{
					this.bwDownload.ReportProgress(-1, "Connecting...");
					this.pbProgress.Minimum = 0;
					this.pbProgress.Maximum = 100;

					client.Connect("ftp.example");
					client.Login("FTP_USER", "FTP_PASSWORD");
					// The progress handler is attached after login, so only the download itself
					// reports progress.
					client.Progress += this.Client_Progress;
					client.Download("SystemManager.msi", AppDomain.CurrentDomain.BaseDirectory + "\\SystemManager.msi");
				}
			}
			catch (Exception ex)
			{
				this.sFTPError = "Error Downloading File, Error: " + ex.Message;
			}
		}

		private void BwCheckVersion_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				if (e.UserState is string) this.lblStatus.Text = (string)e.UserState;
				if (e.UserState is long) this.pbProgress.Value = Convert.ToInt32(e.UserState);
			}
			catch
			{
				/*IGNORE*/
			}
		}
		/// <summary>
		/// Runs on the UI thread once the check ends. An exception that escaped DoWork arrives in
		/// e.Error and is turned into sFTPError. Declining the update closes the form without
		/// launching the configurator.
		/// </summary>
		private void BwCheckVersion_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null) this.sFTPError = "ERROR Checking Version. Error: " + e.Error.Message;
			if (this.sFTPError == "")
			{
				if (this.bNewVersion == true)
				{
					//New version found, ask whether they would like to install
					DialogResult dr = MessageBox.Show("There is a new version of the System Manager available.\n\nWould you like to continue to download and update the System Manager?\n\nPLEASE NOTE: You may not run the System Manager without updating.", "New Version", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

					if (dr == DialogResult.Yes)
					{
						// Shows the designer text announcing that a new version is being
						// installed.
						this.lblMessage.Visible = true; //Show message

						//Call thread to DL new version
						this.bwDownload = new BackgroundWorker();
						this.bwDownload.WorkerReportsProgress = true;
						this.bwDownload.DoWork += this.BwDownload_DoWork;
						this.bwDownload.RunWorkerCompleted += this.BwDownload_RunWorkerCompleted;
						this.bwDownload.ProgressChanged += this.BwDownload_ProgressChanged;
						this.bwDownload.RunWorkerAsync();
					}
					else
					{
						//No install 
						this.Close();
					}
				}
				else
				{
                    // Refresh paints the text right away, because the Sleep below blocks the UI
                    // thread and no other repaint would happen before launch.
                    this.lblMessage.Text = "Launching...";
					this.lblMessage.Visible = true;
					this.lblMessage.Refresh();

					//Wait 
					Thread.Sleep(1500);

					//Launch the Config Tool
					this.LaunchConfigurator();

					this.Close(); //Close the form
				}
			}
			else
			{
				//FTP Error
                MessageBox.Show(this.sFTPError, "FTP Version Check", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				this.Close(); //Close the form
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is only created by designer code that adds non-visual components, so it
			// may be null.
			if (disposing && (this.components != null)) this.components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVersionCheck));
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new Infragistics.Win.Misc.UltraLabel();
            this.bwCheckVersion = new System.ComponentModel.BackgroundWorker();
            this.bwDownload = new System.ComponentModel.BackgroundWorker();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.lblCurrentVersion = new Infragistics.Win.Misc.UltraLabel();
            this.lblLatestVersion = new Infragistics.Win.Misc.UltraLabel();
            this.lblMessage = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(171, 161);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(189, 16);
            this.pbProgress.TabIndex = 0;
            // 
            // lblStatus
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.TextHAlignAsString = "Center";
            this.lblStatus.Appearance = appearance1;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(171, 190);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(189, 23);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Checking for updates...";
            // 
            // ultraLabel1
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.TextHAlignAsString = "Center";
            this.ultraLabel1.Appearance = appearance2;
            this.ultraLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel1.Location = new System.Drawing.Point(74, 12);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(286, 23);
            this.ultraLabel1.TabIndex = 2;
            this.ultraLabel1.Text = "VALVATO WMS System Manager Agent";
            // 
            // ultraLabel3
            // 
            appearance3.BackColor = System.Drawing.Color.White;
            this.ultraLabel3.Appearance = appearance3;
            this.ultraLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel3.Location = new System.Drawing.Point(171, 76);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(92, 17);
            this.ultraLabel3.TabIndex = 4;
            this.ultraLabel3.Text = "Latest Version:";
            // 
            // ultraLabel2
            // 
            appearance4.BackColor = System.Drawing.Color.White;
            this.ultraLabel2.Appearance = appearance4;
            this.ultraLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel2.Location = new System.Drawing.Point(171, 53);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(92, 17);
            this.ultraLabel2.TabIndex = 3;
            this.ultraLabel2.Text = "Current Version:";
            // 
            // lblCurrentVersion
            // 
            appearance5.BackColor = System.Drawing.Color.White;
            this.lblCurrentVersion.Appearance = appearance5;
            this.lblCurrentVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentVersion.Location = new System.Drawing.Point(268, 53);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(92, 17);
            this.lblCurrentVersion.TabIndex = 5;
            this.lblCurrentVersion.Text = "Loading...";
            // 
            // lblLatestVersion
            // 
            appearance6.BackColor = System.Drawing.Color.White;
            this.lblLatestVersion.Appearance = appearance6;
            this.lblLatestVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLatestVersion.Location = new System.Drawing.Point(268, 76);
            this.lblLatestVersion.Name = "lblLatestVersion";
            this.lblLatestVersion.Size = new System.Drawing.Size(92, 17);
            this.lblLatestVersion.TabIndex = 6;
            this.lblLatestVersion.Text = "Loading...";
            // 
            // lblMessage
            // 
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.ForeColor = System.Drawing.Color.Green;
            appearance7.TextHAlignAsString = "Center";
            this.lblMessage.Appearance = appearance7;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(171, 125);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(189, 30);
            this.lblMessage.TabIndex = 7;
            this.lblMessage.Text = "New version available,\r\nInstalling...";
            this.lblMessage.Visible = false;
            // 
            // frmVersionCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::LannoTo.Properties.Resources.VALVATOBackground;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(372, 225);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblLatestVersion);
            this.Controls.Add(this.lblCurrentVersion);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmVersionCheck";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WMS System Manager - Checking Loading...";
            this.ResumeLayout(false);

		}

		#endregion
	}
}
