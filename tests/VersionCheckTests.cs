/*
 * Drives the version-check window end to end and checks what it shows, which boxes it raises and
 * which lines the launched commands leave in a log. Each test first writes or removes an uninstall
 * registry entry with Installed, then Run opens the form in its own message loop while a timer
 * answers every other open form and records its caption and message. LogLines then waits for the
 * expected log lines. The constructor gives each test its own log file through STUB_LOG and
 * deletes any downloaded installer, so no state carries from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LannoTo.Tests
{
	// Runs the update agent against the stand-ins that stubs/with-hosts.sh sets up.
	public class VersionCheckTests
	{
		private const string Guid = "{8C3F1A64-0B7D-4E29-A5C8-6D2E9F4B1A73}";
		private const string Entry = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\" + Guid;
		/// <summary>
		/// Read once when the class loads, so every suffix builds on the original path and not on
		/// the value that an earlier test set in the constructor.
		/// </summary>
		private static readonly string FirstLog = Environment.GetEnvironmentVariable("STUB_LOG");
		/// <summary>
		/// xUnit makes a new instance per test, so the logs become .1, .2 and so on.
		/// </summary>
		private static int runs;
		private static readonly string ServedMsi = Path.Combine(Environment.GetEnvironmentVariable("FTP_ROOT"), "SystemManager.msi");
		private static readonly string DownloadedMsi = AppDomain.CurrentDomain.BaseDirectory + "\\SystemManager.msi";

		// A log of each test's own, so that a program that one test starts late can't write into another's.
		private readonly string log = FirstLog + "." + ++runs;
		private readonly List<string> captions = new List<string>();
		private readonly List<string> messages = new List<string>();
		private Control lblCurrentVersion, lblLatestVersion, pbProgress;

		public VersionCheckTests()
		{
			// An empty file lets LogLines read it even when nothing is launched; ReadAllLines on a
			// missing file would throw.
			File.WriteAllText(this.log, "");
			// Set before the form starts, so processes it launches inherit this test's log path.
			Environment.SetEnvironmentVariable("STUB_LOG", this.log);
			File.Delete(DownloadedMsi);
		}

		private static void Installed(string version)
		{
			if (version == null)
			{
				// With false, a missing key is no error, so this also works when nothing was
				// installed.
				Registry.LocalMachine.DeleteSubKeyTree(Entry, false);
				return;
			}
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Entry))
			{
				key.SetValue("DisplayName", "VALVATO WMS System Manager");
				key.SetValue("DisplayVersion", version);
				key.SetValue("UninstallString", "msiexec.exe /X" + Guid);
			}
		}

		// Runs the window as the program does, answering each box with the button given, or OK;
		// Mono's box keeps its message in a private field.
		private void Run(string answer)
		{
			frmVersionCheck form = new frmVersionCheck();
			this.lblCurrentVersion = form.Controls["lblCurrentVersion"];
			this.lblLatestVersion = form.Controls["lblLatestVersion"];
			this.pbProgress = form.Controls["pbProgress"];
			// Add returns false for a form already handled, so a box still open at the next tick
			// is not recorded or clicked twice.
			HashSet<Form> answered = new HashSet<Form>();
			// A Windows Forms timer ticks on the UI thread, so it still fires while a modal box
			// blocks the form.
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
			{
				timer.Tick += (sender, e) =>
				{
					// ToList takes a snapshot, because clicking closes the box and changes
					// OpenForms.
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && answered.Add(f)).ToList())
					{
						this.captions.Add(box.Text);
						this.messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
						// Falls back to OK for boxes that lack the given button. For example,
						// Run("No") answers an error box with OK.
						box.Controls.OfType<Button>().First(b => b.Text == answer || b.Text == "OK").PerformClick();
					}
				};
				timer.Start();
				Application.Run(form);
			}
		}

		// The stand-ins' log, once it holds the given number of lines (programs started last run on their own).
		private string[] LogLines(int count)
		{
			// Polls at most 50 times, 100 ms apart, about 5 s in all, then returns whatever is
			// there. So Assert.Empty(LogLines(1)) waits the full time before passing.
			for (int i = 0; i < 50 && File.ReadAllLines(this.log).Length < count; i++) Thread.Sleep(100);
			return File.ReadAllLines(this.log);
		}

		[Fact]
		public void UpToDateStartsTheConfigurator()
		{
			Installed("2.1.0");
			this.Run("No");
			Assert.Equal("2.1.0", this.lblCurrentVersion.Text);
			Assert.Equal("2.1.0", this.lblLatestVersion.Text);
			Assert.Empty(this.captions);
			Assert.Equal(new[] { "Configurator started" }, this.LogLines(1));
		}

		// 2.0.10 has more digits than 2.1.0 but is the older version.
		[Theory]
		[InlineData("2.0.5")]
		[InlineData("2.0.10")]
		public void NewVersionDeclinedDownloadsAndRunsNothing(string installed)
		{
			Installed(installed);
			this.Run("No");
			Assert.Equal(new[] { "New Version" }, this.captions);
			Assert.False(File.Exists(DownloadedMsi));
			Assert.Empty(this.LogLines(1));
		}

		[Fact]
		public void NewVersionAcceptedDownloadsUninstallsInstallsAndStartsTheConfigurator()
		{
			Installed("2.0.5");
			this.Run("Yes");
			Assert.Equal("2.0.5", this.lblCurrentVersion.Text);
			Assert.Equal("2.1.0", this.lblLatestVersion.Text);
			Assert.Equal(new[] { "New Version" }, this.captions);
			Assert.Equal(File.ReadAllBytes(ServedMsi), File.ReadAllBytes(DownloadedMsi));
			Assert.Equal(100, ((ProgressBar)this.pbProgress).Value);
			Assert.Equal(new[]
			{
				"msiexec.exe /qb /x " + Guid,
				"msiexec.exe /qb /i " + DownloadedMsi + " ALLUSERS=1",
				"Configurator started",
			}, this.LogLines(3));
		}

		[Fact]
		public void NotInstalledOffersTheNewVersion()
		{
			Installed(null);
			this.Run("No");
			Assert.Equal("Not installed", this.lblCurrentVersion.Text);
			Assert.Equal(new[] { "New Version" }, this.captions);
		}

		[Fact]
		public void InstalledVersionThatIsNoNumberFailsTheCheck()
		{
			Installed("2.0.5b");
			this.Run("OK");
			Assert.Equal(new[] { "FTP Version Check" }, this.captions);
			Assert.StartsWith("ERROR Getting FTP Version File. Error: ", this.messages[0]);
			Assert.Empty(this.LogLines(1));
		}

		[Fact]
		public void MissingInstallerOnTheServerFailsTheDownload()
		{
			Installed("2.0.5");
			// The finally restores the file, so later tests still find it even when Run throws.
			File.Move(ServedMsi, ServedMsi + ".away");
			try
			{
				this.Run("Yes");
			}
			finally
			{
				File.Move(ServedMsi + ".away", ServedMsi);
			}
			Assert.Equal(new[] { "New Version", "FTP Download Error" }, this.captions);
			Assert.StartsWith("Error Downloading File, Error: ", this.messages[1]);
			Assert.Empty(this.LogLines(1));
		}
	}
}
