/*
 * Builds the root of the message box tree, with one child node per MessageBoxType value. Under the
 * Inbox node it places the folder list from UserMessageFolderDAO. Nodes are IDNameChild items
 * whose ChildNodes hold the next level.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Objects;

namespace WinApp.GeneralModules.Modules.MessageManagement {
	public class VirtualMessageTreeNode {
		public VirtualMessageTreeNode(string name, List<IDNameChild> nodes) {
			this.Name = name;
			this.ChildNodes = nodes;
		}

		public string Name { get; private set; }

		public List<IDNameChild> ChildNodes { get; private set; }

		public static VirtualMessageTreeNode CreateInstance() {
			var list = new List<IDNameChild>();
			foreach (MessageBoxType type in Enum.GetValues(typeof(MessageBoxType))) {
				// The node ID is the enum's integer value and its text is the enum description, so
				// a node can be mapped back to its MessageBoxType.
				var node = new IDNameChild((int)type, EnumHelper.GetDescription(type));
				list.Add(node);

				if (type == MessageBoxType.Inbox) {
					node.ChildNodes = UserMessageFolderDAO.GetFolderList();
				}
			}

			return new VirtualMessageTreeNode("MessageBox", list);
		}

		/// <summary>
		/// Returning Name makes the root display as its name wherever ToString is used.
		/// </summary>
		public override string ToString() {
			return Name;
		}
	}

	public class IDNameChild : IDName {
		/// <summary>
		/// Stays null unless assigned; in CreateInstance only the Inbox node gets children.
		/// </summary>
		public List<IDName> ChildNodes { get; set; }

		public IDNameChild(int id, string name) {
			this.ID = id;
			this.Name = name;
		}
	}
}
