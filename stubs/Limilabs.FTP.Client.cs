// Stand-in for Limilabs' Ftp.dll (Limilabs.FTP.Client), which no registry serves:
// hands the FTP work on to FluentFTP. Only the members that the form uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using FluentFTP;

namespace Limilabs.FTP.Client
{
	public class Ftp : IDisposable
	{
		private readonly FtpClient client = new FtpClient();

		public event EventHandler<ProgressEventArgs> Progress;

		public void Connect(string host)
		{
			this.client.Host = host;
		}

		// FluentFTP opens the connection and logs in as one step.
		public void Login(string user, string password)
		{
			this.client.Credentials = new NetworkCredential(user, password);
			this.client.Connect();
		}

		public List<FtpItem> GetList()
		{
			return this.client.GetListing().Select(item => new FtpItem { Name = item.Name }).ToList();
		}

		public void Download(string remoteFile, string localPath)
		{
			this.client.DownloadFile(localPath, remoteFile, FtpLocalExists.Overwrite, FtpVerify.None,
				p => this.Progress?.Invoke(this, new ProgressEventArgs { Percentage = (long)p.Progress }));
		}

		public void Dispose()
		{
			this.client.Dispose();
		}
	}

	public class FtpItem
	{
		public string Name { get; set; }
	}

	public class ProgressEventArgs : EventArgs
	{
		public long Percentage { get; set; }
	}
}
