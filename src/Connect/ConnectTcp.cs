/*
 * Serializable TCP settings: an address history, a tree of TcpHiearchicalItem entries, name
 * counters, a selected item name and an advanced flag. SetParents links each item to its parent,
 * and RemoveInvalid relies on those links to delete items whose Validate fails.
 */
using pclibCS.Connect;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AppLib.Connect
{
	[Serializable]
	public class ConnectTcp
	{
		public List<AddressHistoryItem> AddressHistory { get; set; }
		public List<TcpHiearchicalItem> Items { get; set; }
		public int DeviceNameCounter = 0;
		public int GroupNameCounter = 0;
		public string SelectedItemName { get; set; }
		public bool AdvancedSettings = false;

		public ConnectTcp()
		{
			AddressHistory = new List<AddressHistoryItem>();
			Items = new List<TcpHiearchicalItem>();
			SelectedItemName = null;
			AdvancedSettings = false;
		}

		public string GetUniqueName(IEnumerable<TcpHiearchicalItem> coll, string name, int idx)
		{
			// Recurses with the next index until the name is free: with Device 1 and Device 2
			// taken, name Device and idx 1 give Device 3.
			string newName = name + " " + idx.ToString();
			if (coll.Any(x => x.Name == newName))
			{
				idx++;
				newName = GetUniqueName(coll, name, idx);
			}
			return newName;
		}

		internal static void SetParents(List<TcpHiearchicalItem> items, TcpHiearchicalItem parent)
		{
			foreach (var item in items)
			{
				item.Parent = parent;
				SetParents(item.Items, item);
			}
		}

		internal void RemoveInvalid()
		{
			// Invalid items are collected first and removed afterwards, so no list changes while
			// it is being enumerated.
			List<TcpHiearchicalItem> forDelete = new List<TcpHiearchicalItem>();
			ValidateItems(Items, forDelete);
			if (forDelete.Count > 0)
			{
				foreach (var item in forDelete)
				{
					// Top-level items have a null parent and are removed from Items itself.
					if (item.Parent == null)
					{
						Items.Remove(item);
					}
					else
					{
						item.Parent.Items.Remove(item);
					}
				}
			}
		}

		private void ValidateItems(List<TcpHiearchicalItem> items, List<TcpHiearchicalItem> itemsToRemove)
		{
			foreach (var item in items)
			{
				if (!item.Validate())
				{
					itemsToRemove.Add(item);
				}
				if (item.Items.Count > 0)
				{
					ValidateItems(item.Items, itemsToRemove);
				}
			}
		}
	}
}
