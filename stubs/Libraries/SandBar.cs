// Stand-in for TD.SandBar, a commercial toolbar library that can't be had here. It covers only the
// members this project calls and is built on WinForms' ToolStrip.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	public class ToolBarItemEventArgs : EventArgs
	{
		public readonly ToolbarItemBase Item;

		public ToolBarItemEventArgs(ToolbarItemBase item)
		{
			Item = item;
		}
	}

	/// <summary>
	/// A list of items that hands each added item on to its owner.
	/// </summary>
	public class ItemCollection<T>
	{
		private readonly ArrayList _Items = new ArrayList();
		private readonly Action<T> _Add;

		internal ItemCollection(Action<T> add)
		{
			_Add = add;
		}

		public T this[int index]
		{
			get { return (T)_Items[index]; }
		}

		public void AddRange(T[] items)
		{
			foreach (T item in items)
			{
				_Items.Add(item);
				_Add(item);
			}
		}
	}

	public class ToolBar : ToolStrip
	{
		public delegate void ButtonClickEventHandler(object sender, ToolBarItemEventArgs e);

		public event ButtonClickEventHandler ButtonClick;

		public readonly ItemCollection<ToolbarItemBase> Buttons;

		public ToolBar()
		{
			Buttons = new ItemCollection<ToolbarItemBase>(item => Items.Add(item.Item));
		}

		public Guid Guid { get; set; }

		public bool Closable { get; set; }

		public int DockLine { get; set; }

		internal void OnButtonClick(ToolbarItemBase item)
		{
			if (ButtonClick != null)
				ButtonClick(this, new ToolBarItemEventArgs(item));
		}
	}

	/// <summary>
	/// One toolbar item over a ToolStripItem. An item with neither text nor image shows its tag,
	/// so that it can still be seen and clicked.
	/// </summary>
	public abstract class ToolbarItemBase
	{
		internal readonly ToolStripItem Item;
		private string _Text = string.Empty;
		private object _Tag;

		protected ToolbarItemBase(ToolStripItem item)
		{
			Item = item;
		}

		public string Text
		{
			get { return _Text; }
			set { _Text = value; ShowText(); }
		}

		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; ShowText(); }
		}

		public Icon Icon
		{
			set { Image = value == null ? null : value.ToBitmap(); }
		}

		public Image Image
		{
			set { Item.Image = value; ShowText(); }
		}

		public int ImageIndex { get; set; }

		public bool BeginGroup
		{
			set { Item.Margin = new Padding(value ? 12 : 0, 1, 0, 2); }
		}

		public bool Enabled
		{
			get { return Item.Enabled; }
			set { Item.Enabled = value; }
		}

		private void ShowText()
		{
			Item.Text = _Text.Length == 0 && Item.Image == null ? (_Tag as string ?? string.Empty).TrimStart('$') : _Text;
		}
	}

	public class ButtonItem : ToolbarItemBase
	{
		public ButtonItem() : base(new ToolStripButton())
		{
			Item.Click += delegate
			{
				if (Item.Enabled)
					((ToolBar)Item.Owner).OnButtonClick(this);
			};
		}
	}

	public class DropDownMenuItem : ToolbarItemBase
	{
		public readonly ItemCollection<MenuButtonItem> MenuItems;

		public DropDownMenuItem() : base(new ToolStripDropDownButton())
		{
			MenuItems = new ItemCollection<MenuButtonItem>(item => ((ToolStripDropDownButton)Item).DropDownItems.Add(item.MenuItem));
		}
	}

	public class MenuButtonItem
	{
		internal readonly ToolStripMenuItem MenuItem = new ToolStripMenuItem();

		public event EventHandler Activate;

		public MenuButtonItem()
		{
			MenuItem.Click += delegate
			{
				if (Activate != null)
					Activate(this, EventArgs.Empty);
			};
		}

		public string Text
		{
			get { return MenuItem.Text; }
			set { MenuItem.Text = value; }
		}
	}
}
