/*
 * Hosts file-transfer items as Top-docked child controls of an auto-scrolling panel, and lets
 * callers add, find and remove them by reference, control name or predicate. One shared text
 * provider, created on first read, is handed to each item on add and pushed again to every child
 * whenever it is replaced. The add paths suspend layout, insert the item, move it to the front of
 * the z-order and resume layout, so the panel lays out once per add. Lookups and removals work
 * straight on the Controls collection, so every child is expected to be a SkinFileTransfersItem.
 */
using App.FileTransfers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace CCWin.SkinControl
{
	public partial class SkinFileTansfersContainer : Panel
	{
		/// <summary>
		/// Backing field for FileTransfersItemText; stays null until the getter first runs or a
		/// caller assigns it.
		/// </summary>
		private IFileTransfersItemText itemText;

		internal static void InitializeContainer(object a) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkinFileTansfersContainer()
		{
			// AutoScroll lets the panel show scroll bars once the stacked Top-docked items grow
			// taller than the visible area.
			InitializeContainer(this);
			((ScrollableControl)this).AutoScroll = true;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IFileTransfersItemText FileTransfersItemText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The default provider is created on first read, so callers who never assign one
				// still get item texts from FileTransferItemText.
				if (itemText == null)
				{
					itemText = new FileTransferItemText();
				}
				return itemText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Assigning null is stored as given: children then receive null, while the next
				// read of the getter creates a fresh default that only later-added items get.
				itemText = value;
				// Each existing child is cast to SkinFileTransfersItem, so a child of any other
				// control type makes this setter throw InvalidCastException partway through the
				// loop.
				IEnumerator enumerator = (IEnumerator)GetEnumerator2(GetControls(this));
				try
				{
					while (MoveNext3(enumerator))
					{
						SkinFileTransfersItem skinFileTransfersItem = (SkinFileTransfersItem)GetCurrent(enumerator);
						SetItemText(skinFileTransfersItem, itemText);
					}
				}
				finally
				{
					// The try/finally disposes the enumerator when it implements IDisposable, even
					// if a cast or assignment in the loop throws.
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						DisposeEnumerator(disposable);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkinFileTransfersItem AddItem(string text, string fileName, Image image, long fileSize, FileTransfersItemStyle style)
		{
			SkinFileTransfersItem skinFileTransfersItem = new SkinFileTransfersItem();
			SetText(skinFileTransfersItem, text);
			SetFileName(skinFileTransfersItem, fileName);
			SetImage(skinFileTransfersItem, image);
			SetFileSize(skinFileTransfersItem, fileSize);
			SetStyle(skinFileTransfersItem, style);
			// This reads the property rather than the field, so the first added item forces the
			// default provider into existence.
			SetItemText(skinFileTransfersItem, FileTransfersItemText);
			SetDock(skinFileTransfersItem, DockStyle.Top);
			// Layout is suspended so the add and the z-order change below trigger one layout pass
			// at ResumeLayout(true) instead of one each.
			SuspendContainerLayout(this);
			AddToControls(GetControls(this), skinFileTransfersItem);
			// BringToFront moves the new item to index 0, and docking follows that z-order, so it
			// decides where the item sits among the other Top-docked items.
			BringItemToFront(skinFileTransfersItem);
			ResumeContainerLayout(this, true);
			return skinFileTransfersItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkinFileTransfersItem AddItem(string name, string text, string fileName, Image image, long fileSize, FileTransfersItemStyle style)
		{
			SkinFileTransfersItem skinFileTransfersItem = new SkinFileTransfersItem();
			// Only this overload sets Name, which the name-based Search and RemoveItem overloads
			// match on; items from the other overload keep an empty name.
			SetName(skinFileTransfersItem, name);
			SetText(skinFileTransfersItem, text);
			SetFileName(skinFileTransfersItem, fileName);
			SetImage(skinFileTransfersItem, image);
			SetFileSize(skinFileTransfersItem, fileSize);
			SetStyle(skinFileTransfersItem, style);
			SetItemText(skinFileTransfersItem, FileTransfersItemText);
			SetDock(skinFileTransfersItem, DockStyle.Top);
			SuspendContainerLayout(this);
			AddToControls(GetControls(this), skinFileTransfersItem);
			BringItemToFront(skinFileTransfersItem);
			ResumeContainerLayout(this, true);
			return skinFileTransfersItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveItem(SkinFileTransfersItem item)
		{
			RemoveFromControls(GetControls(this), item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveItem(string name)
		{
			RemoveControlByName(GetControls(this), name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveItem(Predicate<SkinFileTransfersItem> match)
		{
			// The loop does not stop at a match, so only the last matching item is removed even if
			// several match.
			SkinFileTransfersItem skinFileTransfersItem = null;
			// The foreach casts every child, so any non-item control in the panel throws
			// InvalidCastException here.
			foreach (SkinFileTransfersItem control in base.Controls)
			{
				if (match(control))
				{
					skinFileTransfersItem = control;
				}
			}
			base.Controls.Remove(skinFileTransfersItem);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkinFileTransfersItem Search(string name)
		{
			// The ControlCollection string indexer returns a control whose Name matches the key,
			// or null when none does.
			return GetControlByName(GetControls(this), name) as SkinFileTransfersItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SkinFileTransfersItem Search(Predicate<SkinFileTransfersItem> match)
		{
			// Unlike RemoveItem with a predicate, this returns the first match and stops.
			foreach (SkinFileTransfersItem control in base.Controls)
			{
				if (match(control))
				{
					return control;
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoScroll(object a, bool b)
		{
			((ScrollableControl)a).AutoScroll = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControls(object a)
		{
			return ((Control)a).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumerator2(object a)
		{
			// The panel's Controls collection is handed in here, so this enumerates the child
			// items.
			return ((ArrangedElementCollection)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrent(object a)
		{
			return ((IEnumerator)a).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemText(object a, object b)
		{
			((SkinFileTransfersItem)a).FileTransfersText = (IFileTransfersItemText)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNext3(object a)
		{
			return ((IEnumerator)a).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeEnumerator(object a)
		{
			((IDisposable)a).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetText(object a, object b)
		{
			((Control)a).Text = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileName(object a, object b)
		{
			((SkinFileTransfersItem)a).FileName = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImage(object a, object b)
		{
			((SkinFileTransfersItem)a).Image = (Image)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFileSize(object a, long value)
		{
			((SkinFileTransfersItem)a).FileSize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStyle(object a, FileTransfersItemStyle value)
		{
			((SkinFileTransfersItem)a).Style = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDock(object a, DockStyle b)
		{
			((Control)a).Dock = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendContainerLayout(object a)
		{
			((Control)a).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToControls(object a, object b)
		{
			((ControlCollection)a).Add((Control)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BringItemToFront(object a)
		{
			((Control)a).BringToFront();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResumeContainerLayout(object a, bool b)
		{
			((Control)a).ResumeLayout(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetName(object a, object b)
		{
			((Control)a).Name = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveFromControls(object a, object b)
		{
			((ControlCollection)a).Remove((Control)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveControlByName(object a, object b)
		{
			((ControlCollection)a).RemoveByKey((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlByName(object a, object b)
		{
			// With no matching key the indexer returns null, so Search(string) returns null for an
			// unknown name.
			return ((ControlCollection)a)[(string)b];
		}
	}
}
