/*
 * Checks ConnectRepository and the TCP tree types: a save and load round trip, failure on a
 * missing file, saving on Dispose only after a load, the null argument check, unique naming and
 * change notification. xUnit creates a new instance for each test, so each test gets its own
 * temporary path.
 */
using System;
using System.IO;
using AppLib.Connect;
using pclibCS.Connect;
using Xunit;

namespace AppLib.Tests
{
    public class ConnectTests : IDisposable
    {
        private readonly string _file = Path.GetTempFileName();

        public ConnectTests()
        {
            // GetTempFileName creates an empty file. Deleting it at once leaves a path with no
            // file behind it, which the missing-file and Dispose tests rely on.
            File.Delete(_file);
        }

        public void Dispose()
        {
            File.Delete(_file);
        }

        [Fact]
        public void SavedConnectLoadsBackWithTreeParentsAndWithoutUnnamedItems()
        {
            var saved = new ConnectRepository(_file);
            saved.Connect.Type = ConnectType.Usb;
            saved.Connect.ActivateMonitor = false;
            var group = new TcpHiearchicalItem() { Name = "Group 1" };
            group.Items.Add(new TcpHiearchicalItem() { Name = "Device 1" });
            // This empty name and the whitespace name below fail Validate. The load asserts expect
            // both to be gone, leaving one group with one device.
            group.Items.Add(new TcpHiearchicalItem() { Name = "" });
            saved.Connect.Tcp.Items.Add(group);
            saved.Connect.Tcp.Items.Add(new TcpHiearchicalItem() { Name = " " });
            saved.Connect.Tcp.AddressHistory.Add(new AddressHistoryItem("history-host"));
            saved.Connect.SecureUsb.Username = "Operator";
            Assert.True(saved.SaveToCurrentFile());

            var loaded = new ConnectRepository(_file);
            Assert.True(loaded.LoadFromCurrentFile());
            Assert.Equal(ConnectType.Usb, loaded.Connect.Type);
            Assert.False(loaded.Connect.ActivateMonitor);
            var loadedGroup = Assert.Single(loaded.Connect.Tcp.Items);
            var device = Assert.Single(loadedGroup.Items);
            // Parent is not stored, so these checks show that the load rebuilds it: the top-level
            // group gets null and its child gets the group.
            Assert.Null(loadedGroup.Parent);
            Assert.Same(loadedGroup, device.Parent);
            Assert.Equal("history-host", Assert.Single(loaded.Connect.Tcp.AddressHistory).Address);
            Assert.Equal("Operator", loaded.Connect.SecureUsb.Username);
        }

        [Fact]
        public void MissingFileLoadFailsAndKeepsTcp()
        {
            var repository = new ConnectRepository(_file);
            Assert.False(repository.LoadFromCurrentFile());
            Assert.Equal(ConnectType.Tcp, repository.Connect.Type);
        }

        [Fact]
        public void DisposeSavesOnlyAfterLoad()
        {
            // Disposing without a prior load must not create the file.
            new ConnectRepository(_file).Dispose();
            Assert.False(File.Exists(_file));

            var repository = new ConnectRepository(_file);
            repository.LoadFromCurrentFile();
            repository.Dispose();
            Assert.True(File.Exists(_file));
        }

        [Fact]
        public void NullFileNameThrows()
        {
            Assert.Throws<ArgumentNullException>(() => new ConnectRepository(null));
        }

        [Fact]
        public void GetUniqueNameSkipsTakenNumbers()
        {
            var tcp = new ConnectTcp();
            tcp.Items.Add(new TcpHiearchicalItem() { Name = "Device 1" });
            tcp.Items.Add(new TcpHiearchicalItem() { Name = "Device 2" });
            // Starting at 1, Device 1 and Device 2 are taken, so the expected name is Device 3.
            Assert.Equal("Device 3", tcp.GetUniqueName(tcp.Items, "Device", 1));
        }

        [Fact]
        public void AddressHistoryItemRaisesPropertyChanged()
        {
            var item = new AddressHistoryItem();
            string changed = null;
            item.PropertyChanged += (s, e) => changed = e.PropertyName;
            item.Address = "host";
            Assert.Equal("Address", changed);
        }
    }
}
