using System;

namespace AppLib
{
	public class RepositoryResultEventArgs : EventArgs
	{
	}

	/// <summary>
	/// A store of settings that loads from and saves to a device or a file.
	/// </summary>
	public abstract class RepositoryBase : IDisposable
	{
		public abstract void LoadFromDevice(EventHandler<RepositoryResultEventArgs> doneAction);
		public abstract void SaveToDevice(EventHandler<RepositoryResultEventArgs> doneAction);
		public abstract void Dispose();
		public abstract bool SaveToFile(string fileName);
		public abstract bool LoadFromFile(string fileName);
	}
}
