/*
 * Keeps one Connect object tied to a file path, reading it with Serializer.Deserialize and writing
 * it with Serializer.Serialize. LoadFromCurrentFile sets IsValid, and Dispose saves only when that
 * flag is set, so nothing is written unless a load was attempted first. After loading, the parent
 * links in the TCP item tree are rebuilt, and then items that fail validation are dropped.
 */
using System;

namespace AppLib.Connect
{
	public class ConnectRepository : RepositoryBase
	{
		public const string dummyAuthValue = "********";

		private readonly string _fileName;
		private Connect _connect;
		public Connect Connect => _connect;

		public ConnectRepository(string fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			_fileName = fileName;
			// Starts as a TCP connection, unlike the USB default of Connect, until a file is
			// loaded.
			_connect = new Connect() { Type = ConnectType.Tcp };
		}

		public override void LoadFromDevice(EventHandler<RepositoryResultEventArgs> doneAction)
		{
			throw new NotImplementedException();
		}

		public override void SaveToDevice(EventHandler<RepositoryResultEventArgs> doneAction)
		{
			throw new NotImplementedException();
		}

		public bool SaveToCurrentFile()
		{
            return Serializer.Serialize(typeof(Connect), _fileName, _connect);
        }

		private bool IsValid = false;

		public override void Dispose()
		{
			if (IsValid)
			{
				SaveToCurrentFile();
			}
		}

		public bool LoadFromCurrentFile()
		{
			IsValid = true;
			bool result = Serializer.Deserialize<Connect>(_fileName, ref _connect);
			// Parent links must be set before RemoveInvalid, because that method removes nested
			// items through their Parent.
			ConnectTcp.SetParents(_connect.Tcp.Items, null);
			_connect.Tcp.RemoveInvalid();
			return result;
		}

		public override bool SaveToFile(string fileName)
		{
			throw new NotImplementedException();
		}

		public override bool LoadFromFile(string fileName)
		{
			throw new NotImplementedException();
		}
	}
}
