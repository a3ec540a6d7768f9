/*
 * A WinForms user control for editing one blog post, with a title box, an HTML editor, a checked
 * list of the web log's categories, a formatting toolbar and a status and error area. Setting
 * CurrentPost copies the post into the controls through ShowPost. Reading CurrentPost first runs
 * PreparePost, which writes the title, checked categories, current time and editor text back into
 * that same Post object. SetWebLog has to run before categories are shown or refreshed, because
 * both read _WebLog. Send and Save set the post's flags and raise OnSave, and toolbar buttons are
 * dispatched by reflection on their Tag string.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;

namespace RSSBlogAPI
{
	/// <summary>
	/// Summary description for PostEditorControl.
	/// </summary>
	public class PostEditorControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Starts as an empty Post so that Send, Save and UpdateStatus have flags to read before
		/// any post is assigned.
		/// </summary>
		private Post _Post = new Post();

		/// <summary>
		/// Built in code rather than by the designer; its text can only be read or written once its
		/// window handle exists.
		/// </summary>
		private HtmlEditor _Editor;

		/// <summary>
		/// Raised by both Send and Save; a handler tells them apart by the post's IsSend flag.
		/// </summary>
		public event EventHandler OnSave;

		private WebLog _WebLog;

		#region Constructor and Destructor

		public PostEditorControl()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because CreateEditor adds the editor to
			// editorPanel.
			CreateEditor();
		}
		#endregion

		#region Private Methods
		private void CreateEditor()
		{
			_Editor = new HtmlEditor();
			_Editor.Dock = System.Windows.Forms.DockStyle.Fill;
			// A post assigned before the handle exists has its text loaded later by
			// _Editor_HandleCreated.
			_Editor.HandleCreated += new EventHandler(_Editor_HandleCreated);

			this.editorPanel.Controls.Add(_Editor);
		}

		private void ShowPost()
		{
			if (this._Post == null)
				return;

			// Without a handle the text is skipped here and loaded when the handle is created.
			if (_Editor.IsHandleCreated)
				if (_Post != null)
					_Editor.DocumentHTML = _Post.Text;
			
			titleTextBox.Text = _Post.Title;

			// Checks are matched by Category.Id rather than by reference, because the post's
			// categories and the listed ones can be different objects. Ids that are not in the
			// list are ignored. The previous post's checks are cleared first.
			categoryListBox.ClearSelected();
			for (int i = 0; i < categoryListBox.Items.Count; i++)
				categoryListBox.SetItemChecked(i, false);
			if (_Post.Categories != null)
			{
				for (int i = 0; i < categoryListBox.Items.Count; i++)
				{
					Category ci = categoryListBox.Items[i] as Category;

					foreach (Category c in this._Post.Categories)
					{
						if (ci.Id == c.Id)
						{
							categoryListBox.SetItemChecked(i, true);
						}
					}
				}
			}

			UpdateStatus();
			// Selecting the whole title lets typing replace it at once.
			titleTextBox.Focus();
			titleTextBox.SelectAll();

			if (_Post.ErrorInPost != null && _Post.ErrorInPost.Length > 0)
			{
				errorPanel.Visible = true;
				errorTextBox.Text = _Post.ErrorInPost;
			}
			else
			{
				errorPanel.Visible = false;
			}
		}

		private void ShowCategories()
		{
			// Clearing the items also drops every check, so callers must restore checks
			// afterwards.
			categoryListBox.Items.Clear();
			foreach (Category c in _WebLog.Categories)
			{
				categoryListBox.Items.Add(c);
			}
		}

		public void SetWebLog(WebLog log)
		{
			_WebLog = log;
			ShowCategories();

			// B2Evolution posts get no font, size or colour changes, so those toolbar items are
			// disabled. They are enabled again when a web log of another engine is set.
			if (log.Engine == EngineEnum.B2Evolution)
			{
				FontDropDown.Enabled = false;
				SizeDropDown.Enabled = false;
				ColorItem.Enabled = false;
			}
			else
			{
				FontDropDown.Enabled = true;
				SizeDropDown.Enabled = true;
				ColorItem.Enabled = true;
			}

		}

		private void PreparePost()
		{
			if (_Post == null)
				return;

			// Checked items are copied in list order; with none checked the post gets an empty
			// array, not null.
			Category[] categories = new Category[categoryListBox.CheckedItems.Count];
			categoryListBox.CheckedItems.CopyTo(categories, 0);
			_Post.Categories = categories;

			// The date is restamped on every read of CurrentPost.
			_Post.Date = DateTime.Now;

			// If the editor is not ready, Post.Text keeps whatever it held before.
			if (_Editor != null && _Editor.IsHandleCreated && _Editor.GetOcx() != null)
			{
				if (plainTextCheckBox.Checked)
				{
					// innerText gives the body without markup; if there is no DOM or body, only
					// the selected text is used.
					if (_Editor.DOM != null && _Editor.DOM.body != null)
						_Post.Text = _Editor.DOM.body.innerText;
					else
						_Post.Text = _Editor.SelectedText;
				}
				else
				{
					// Any failure reading the HTML is swallowed, leaving the previous text in the
					// post.
					try
					{
						_Post.Text = _Editor.DocumentHTML;
					}
					catch (Exception){}
				}
			}

			_Post.Title = titleTextBox.Text;
		}

		private void RefreshCategories()
		{
			// This fetches from the server on the UI thread. ShowCategories clears every check, so
			// the checks are put back by Category.Id, as the fetched categories are new objects.
			Category[] cat = WebLogProvider.Instance.GetCategories(this._WebLog);
			// Ids are saved before the list is rebuilt, because rebuilding loses the checks.
			ArrayList checkedIds = new ArrayList();
			foreach (Category c in categoryListBox.CheckedItems)
				checkedIds.Add(c.Id);
			_WebLog.Categories = cat;
			ShowCategories();
			for (int i = 0; i < categoryListBox.Items.Count; i++)
				categoryListBox.SetItemChecked(i, checkedIds.Contains(((Category)categoryListBox.Items[i]).Id));
		}
		#endregion
		
		#region Events
		private void DesignSandBar_ButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
		{
			// A tag such as "$Send" calls the parameterless method of that name on this control;
			// any other tag, such as "Bold", calls the editor's parameterless methods of that
			// exact name. Empty tags do nothing.
			string action = e.Item.Tag as String;
			if (action == null || action.Length == 0)
				return;

			if (action.StartsWith("$"))
			{
				// One of my own functions
				MethodInfo m = this.GetType().GetMethod(action.TrimStart('$'));

				// Exceptions from this control's own methods are not caught here, unlike those
				// from editor methods.
				m.Invoke(this, null);			
				return;
			}

			// if there was no action then find the method
			MethodInfo[] m2 = _Editor.GetType().GetMethods();
			// Every parameterless method with a matching name is invoked; overloads that take
			// parameters are skipped.
			foreach (MethodInfo m in m2)
			{
				if (m.Name == action && m.GetParameters().Length == 0)
				{
					try
					{
						m.Invoke(_Editor, null);
					}
					catch(Exception)
					{
					}
				}
			}
		}

		public void Send()
		{
			// The previous error is cleared and hidden before handlers run, so only an error they
			// set now will show.
			this._Post.IsSend = true;
			this._Post.IsSent = false;
			this._Post.ErrorInPost = string.Empty;
			errorPanel.Visible = false;

			if (OnSave != null)
				OnSave(this, EventArgs.Empty);

			// Called after the handlers, so the status reflects changes they made, such as a new
			// ErrorInPost.
			UpdateStatus();

		}

		public void Save()
		{
			// Save leaves ErrorInPost unchanged, so an earlier error still shows instead of
			// "Draft".
			this._Post.IsSend = false;
			this._Post.IsSent = false;

			if (OnSave != null)
				OnSave(this, EventArgs.Empty);

			UpdateStatus();
		}

		/// <summary>
		/// An error in the post is shown before IsSend, IsSent or Draft.
		/// </summary>
		private void UpdateStatus()
		{
			if (this._Post.ErrorInPost != null && this._Post.ErrorInPost.Length > 0)
			{
				statusLabel.Text = "Error while posting";
				return;
			}

			// IsSend means queued but not yet sent; IsSent is checked only after it.
			if (_Post.IsSend)
			{
				statusLabel.Text = "Queued for send.";
				return;
			}

			if (_Post.IsSent)
			{
				statusLabel.Text = "Sent";
				return;
			}

			statusLabel.Text = "Draft";
		}
		#endregion

		#region Designer generated stuff

		private TD.SandBar.ToolBar DesignSandBar;
		private TD.SandBar.ButtonItem CutItem;
		private TD.SandBar.ButtonItem CopyItem;
		private TD.SandBar.ButtonItem PasteItem;
		private TD.SandBar.ButtonItem BoldItem;
		private TD.SandBar.ButtonItem ItalicItem;
		private TD.SandBar.ButtonItem UnderlineItem;
		private TD.SandBar.DropDownMenuItem FontDropDown;
		private TD.SandBar.MenuButtonItem FontItem0;
		private TD.SandBar.MenuButtonItem FontItem1;
		private TD.SandBar.MenuButtonItem FontItem2;
		private TD.SandBar.MenuButtonItem FontItem3;
		private TD.SandBar.MenuButtonItem FontItem4;
		private TD.SandBar.MenuButtonItem FontItem5;
		private TD.SandBar.MenuButtonItem FontItem6;
		private TD.SandBar.DropDownMenuItem SizeDropDown;
		private TD.SandBar.MenuButtonItem SizeItem1;
		private TD.SandBar.MenuButtonItem SizeItem2;
		private TD.SandBar.MenuButtonItem SizeItem3;
		private TD.SandBar.MenuButtonItem SizeItem4;
		private TD.SandBar.MenuButtonItem SizeItem5;
		private TD.SandBar.MenuButtonItem SizeItem6;
		private TD.SandBar.ButtonItem ColorItem;
		private TD.SandBar.ButtonItem RemoveFormatItem;
		private TD.SandBar.ButtonItem LeftItem;
		private TD.SandBar.ButtonItem CenterItem;
		private TD.SandBar.ButtonItem FullItem;
		private TD.SandBar.ButtonItem RightItem;
		private TD.SandBar.ButtonItem IndentItem;
		private TD.SandBar.ButtonItem OutdentItem;
		private TD.SandBar.ButtonItem UnorderListItem;
		private TD.SandBar.ButtonItem OrderListItem;
		private TD.SandBar.ButtonItem UndoItem;
		private TD.SandBar.ButtonItem RedoItem;
		private TD.SandBar.ButtonItem LinkItem;
		private TD.SandBar.ButtonItem UnlinkItem;
		private TD.SandBar.ButtonItem InsertImageItem;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.CheckBox plainTextCheckBox;
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.Button refreshCategoryButton;
		private System.Windows.Forms.CheckedListBox categoryListBox;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel editorPanel;
		private TD.SandBar.ButtonItem sendButton;
		private TD.SandBar.ButtonItem saveButton;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Panel errorPanel;
		private System.Windows.Forms.Button closeErrorPanelButton;
		private System.Windows.Forms.TextBox errorTextBox;
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PostEditorControl));
			this.DesignSandBar = new TD.SandBar.ToolBar();
			this.sendButton = new TD.SandBar.ButtonItem();
			this.saveButton = new TD.SandBar.ButtonItem();
			this.CutItem = new TD.SandBar.ButtonItem();
			this.CopyItem = new TD.SandBar.ButtonItem();
			this.PasteItem = new TD.SandBar.ButtonItem();
			this.BoldItem = new TD.SandBar.ButtonItem();
			this.ItalicItem = new TD.SandBar.ButtonItem();
			this.UnderlineItem = new TD.SandBar.ButtonItem();
			this.FontDropDown = new TD.SandBar.DropDownMenuItem();
			this.FontItem0 = new TD.SandBar.MenuButtonItem();
			this.FontItem1 = new TD.SandBar.MenuButtonItem();
			this.FontItem2 = new TD.SandBar.MenuButtonItem();
			this.FontItem3 = new TD.SandBar.MenuButtonItem();
			this.FontItem4 = new TD.SandBar.MenuButtonItem();
			this.FontItem5 = new TD.SandBar.MenuButtonItem();
			this.FontItem6 = new TD.SandBar.MenuButtonItem();
			this.SizeDropDown = new TD.SandBar.DropDownMenuItem();
			this.SizeItem1 = new TD.SandBar.MenuButtonItem();
			this.SizeItem2 = new TD.SandBar.MenuButtonItem();
			this.SizeItem3 = new TD.SandBar.MenuButtonItem();
			this.SizeItem4 = new TD.SandBar.MenuButtonItem();
			this.SizeItem5 = new TD.SandBar.MenuButtonItem();
			this.SizeItem6 = new TD.SandBar.MenuButtonItem();
			this.ColorItem = new TD.SandBar.ButtonItem();
			this.RemoveFormatItem = new TD.SandBar.ButtonItem();
			this.LeftItem = new TD.SandBar.ButtonItem();
			this.CenterItem = new TD.SandBar.ButtonItem();
			this.FullItem = new TD.SandBar.ButtonItem();
			this.RightItem = new TD.SandBar.ButtonItem();
			this.IndentItem = new TD.SandBar.ButtonItem();
			this.OutdentItem = new TD.SandBar.ButtonItem();
			this.UnorderListItem = new TD.SandBar.ButtonItem();
			this.OrderListItem = new TD.SandBar.ButtonItem();
			this.UndoItem = new TD.SandBar.ButtonItem();
			this.RedoItem = new TD.SandBar.ButtonItem();
			this.LinkItem = new TD.SandBar.ButtonItem();
			this.UnlinkItem = new TD.SandBar.ButtonItem();
			this.InsertImageItem = new TD.SandBar.ButtonItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.editorPanel = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.leftPanel = new System.Windows.Forms.Panel();
			this.refreshCategoryButton = new System.Windows.Forms.Button();
			this.categoryListBox = new System.Windows.Forms.CheckedListBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.statusLabel = new System.Windows.Forms.Label();
			this.plainTextCheckBox = new System.Windows.Forms.CheckBox();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.errorPanel = new System.Windows.Forms.Panel();
			this.errorTextBox = new System.Windows.Forms.TextBox();
			this.closeErrorPanelButton = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.leftPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.errorPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// DesignSandBar
			//
			this.DesignSandBar.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {this.sendButton,
																					  this.saveButton,
																					  this.CutItem,
																					  this.CopyItem,
																					  this.PasteItem,
																					  this.BoldItem,
																					  this.ItalicItem,
																					  this.UnderlineItem,
																					  this.FontDropDown,
																					  this.SizeDropDown,
																					  this.ColorItem,
																					  this.RemoveFormatItem,
																					  this.LeftItem,
																					  this.CenterItem,
																					  this.FullItem,
																					  this.RightItem,
																					  this.IndentItem,
																					  this.OutdentItem,
																					  this.UnorderListItem,
																					  this.OrderListItem,
																					  this.UndoItem,
																					  this.RedoItem,
																					  this.LinkItem,
																					  this.UnlinkItem,
																					  this.InsertImageItem});
			this.DesignSandBar.Closable = false;
			this.DesignSandBar.DockLine = 1;
			this.DesignSandBar.Guid = new System.Guid("1fd972d3-e337-4d0f-ab9e-b228d26929dd");
			this.DesignSandBar.Location = new System.Drawing.Point(0, 0);
			this.DesignSandBar.Name = "DesignSandBar";
			this.DesignSandBar.Size = new System.Drawing.Size(624, 26);
			this.DesignSandBar.TabIndex = 2;
			this.DesignSandBar.Text = "";
			this.DesignSandBar.ButtonClick += new TD.SandBar.ToolBar.ButtonClickEventHandler(this.DesignSandBar_ButtonClick);
			//
			// sendButton
			//
			this.sendButton.Icon = (System.Drawing.Icon)(resources.GetObject("sendButton.Icon"));
			this.sendButton.Tag = "$Send";
			this.sendButton.Text = "Send";
			//
			// saveButton
			//
			this.saveButton.Icon = (System.Drawing.Icon)(resources.GetObject("saveButton.Icon"));
			this.saveButton.Tag = "$Save";
			this.saveButton.Text = "Save";
			//
			// CutItem
			//
			this.CutItem.BeginGroup = true;
			this.CutItem.Image = ((System.Drawing.Image)(resources.GetObject("CutItem.Image")));
			this.CutItem.ImageIndex = 8;
			this.CutItem.Tag = "Cut";
			//
			// CopyItem
			//
			this.CopyItem.Image = ((System.Drawing.Image)(resources.GetObject("CopyItem.Image")));
			this.CopyItem.ImageIndex = 6;
			this.CopyItem.Tag = "Copy";
			//
			// PasteItem
			//
			this.PasteItem.Image = ((System.Drawing.Image)(resources.GetObject("PasteItem.Image")));
			this.PasteItem.ImageIndex = 4;
			this.PasteItem.Tag = "Paste";
			//
			// BoldItem
			//
			this.BoldItem.BeginGroup = true;
			this.BoldItem.Image = ((System.Drawing.Image)(resources.GetObject("BoldItem.Image")));
			this.BoldItem.ImageIndex = 11;
			this.BoldItem.Tag = "Bold";
			//
			// ItalicItem
			//
			this.ItalicItem.Image = ((System.Drawing.Image)(resources.GetObject("ItalicItem.Image")));
			this.ItalicItem.ImageIndex = 13;
			this.ItalicItem.Tag = "Italic";
			//
			// UnderlineItem
			//
			this.UnderlineItem.Image = ((System.Drawing.Image)(resources.GetObject("UnderlineItem.Image")));
			this.UnderlineItem.ImageIndex = 12;
			this.UnderlineItem.Tag = "Underline";
			//
			// FontDropDown
			//
			this.FontDropDown.Image = ((System.Drawing.Image)(resources.GetObject("FontDropDown.Image")));
			this.FontDropDown.ImageIndex = 7;
			this.FontDropDown.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {this.FontItem0,
																					 this.FontItem1,
																					 this.FontItem2,
																					 this.FontItem3,
																					 this.FontItem4,
																					 this.FontItem5,
																					 this.FontItem6});
			this.FontDropDown.Tag = "";
			this.FontDropDown.Text = "";
			//
			// FontItem0
			//
			this.FontItem0.Text = "Arial";
			this.FontItem0.Activate += new System.EventHandler(this.SetFont);
			//
			// FontItem1
			//
			this.FontItem1.Text = "Courier New";
			this.FontItem1.Activate += new System.EventHandler(this.SetFont);
			//
			// FontItem2
			//
			this.FontItem2.Text = "Garamond";
			this.FontItem2.Activate += new System.EventHandler(this.SetFont);
			//
			// FontItem3
			//
			this.FontItem3.Text = "Georgia";
			this.FontItem3.Activate += new System.EventHandler(this.SetFont);
			//
			// FontItem4
			//
			this.FontItem4.Text = "Tahoma";
			this.FontItem4.Activate += new System.EventHandler(this.SetFont);
			//
			// FontItem5
			//
			this.FontItem5.Text = "Times New Roman";
			this.FontItem5.Activate += new System.EventHandler(this.SetFont);
			//
			// FontItem6
			//
			this.FontItem6.Text = "Verdana";
			this.FontItem6.Activate += new System.EventHandler(this.SetFont);
			//
			// SizeDropDown
			//
			this.SizeDropDown.Image = ((System.Drawing.Image)(resources.GetObject("SizeDropDown.Image")));
			this.SizeDropDown.ImageIndex = 18;
			this.SizeDropDown.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {this.SizeItem1,
																					 this.SizeItem2,
																					 this.SizeItem3,
																					 this.SizeItem4,
																					 this.SizeItem5,
																					 this.SizeItem6});
			this.SizeDropDown.Tag = "";
			this.SizeDropDown.Text = "";
			//
			// SizeItem1
			//
			this.SizeItem1.Text = "1";
			this.SizeItem1.Activate += new System.EventHandler(this.SetSize);
			//
			// SizeItem2
			//
			this.SizeItem2.Text = "2";
			this.SizeItem2.Activate += new System.EventHandler(this.SetSize);
			//
			// SizeItem3
			//
			this.SizeItem3.Text = "3";
			this.SizeItem3.Activate += new System.EventHandler(this.SetSize);
			//
			// SizeItem4
			//
			this.SizeItem4.Text = "4";
			this.SizeItem4.Activate += new System.EventHandler(this.SetSize);
			//
			// SizeItem5
			//
			this.SizeItem5.Text = "5";
			this.SizeItem5.Activate += new System.EventHandler(this.SetSize);
			//
			// SizeItem6
			//
			this.SizeItem6.Text = "6";
			this.SizeItem6.Activate += new System.EventHandler(this.SetSize);
			//
			// ColorItem
			//
			this.ColorItem.Image = ((System.Drawing.Image)(resources.GetObject("ColorItem.Image")));
			this.ColorItem.ImageIndex = 10;
			this.ColorItem.Tag = "SetColor";
			//
			// RemoveFormatItem
			//
			this.RemoveFormatItem.Image = ((System.Drawing.Image)(resources.GetObject("RemoveFormatItem.Image")));
			this.RemoveFormatItem.Tag = "RemoveFormat";
			//
			// LeftItem
			//
			this.LeftItem.BeginGroup = true;
			this.LeftItem.Image = ((System.Drawing.Image)(resources.GetObject("LeftItem.Image")));
			this.LeftItem.ImageIndex = 5;
			this.LeftItem.Tag = "JustifyLeft";
			//
			// CenterItem
			//
			this.CenterItem.Image = ((System.Drawing.Image)(resources.GetObject("CenterItem.Image")));
			this.CenterItem.Tag = "JustifyCenter";
			//
			// FullItem
			//
			this.FullItem.Image = ((System.Drawing.Image)(resources.GetObject("FullItem.Image")));
			this.FullItem.Tag = "JustifyFull";
			//
			// RightItem
			//
			this.RightItem.Image = ((System.Drawing.Image)(resources.GetObject("RightItem.Image")));
			this.RightItem.ImageIndex = 6;
			this.RightItem.Tag = "JustifyRight";
			//
			// IndentItem
			//
			this.IndentItem.Image = ((System.Drawing.Image)(resources.GetObject("IndentItem.Image")));
			this.IndentItem.Tag = "Indent";
			//
			// OutdentItem
			//
			this.OutdentItem.Image = ((System.Drawing.Image)(resources.GetObject("OutdentItem.Image")));
			this.OutdentItem.Tag = "Outdent";
			//
			// UnorderListItem
			//
			this.UnorderListItem.Image = ((System.Drawing.Image)(resources.GetObject("UnorderListItem.Image")));
			this.UnorderListItem.Tag = "UnorderList";
			//
			// OrderListItem
			//
			this.OrderListItem.Image = ((System.Drawing.Image)(resources.GetObject("OrderListItem.Image")));
			this.OrderListItem.Tag = "OrderList";
			//
			// UndoItem
			//
			this.UndoItem.BeginGroup = true;
			this.UndoItem.Image = ((System.Drawing.Image)(resources.GetObject("UndoItem.Image")));
			this.UndoItem.ImageIndex = 8;
			this.UndoItem.Tag = "Undo";
			//
			// RedoItem
			//
			this.RedoItem.Image = ((System.Drawing.Image)(resources.GetObject("RedoItem.Image")));
			this.RedoItem.ImageIndex = 9;
			this.RedoItem.Tag = "Redo";
			//
			// LinkItem
			//
			this.LinkItem.Image = ((System.Drawing.Image)(resources.GetObject("LinkItem.Image")));
			this.LinkItem.ImageIndex = 14;
			this.LinkItem.Tag = "InsertHyperlink";
			//
			// UnlinkItem
			//
			this.UnlinkItem.Image = ((System.Drawing.Image)(resources.GetObject("UnlinkItem.Image")));
			this.UnlinkItem.Tag = "RemoveLink";
			//
			// InsertImageItem
			//
			this.InsertImageItem.Image = ((System.Drawing.Image)(resources.GetObject("InsertImageItem.Image")));
			this.InsertImageItem.Tag = "InsertImage";
			//
			// panel1
			//
			this.panel1.Controls.Add(this.editorPanel);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.leftPanel);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 26);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(624, 406);
			this.panel1.TabIndex = 4;
			//
			// editorPanel
			//
			this.editorPanel.BackColor = System.Drawing.Color.White;
			this.editorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editorPanel.Location = new System.Drawing.Point(0, 56);
			this.editorPanel.Name = "editorPanel";
			this.editorPanel.Size = new System.Drawing.Size(517, 350);
			this.editorPanel.TabIndex = 7;
			//
			// splitter1
			//
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter1.Location = new System.Drawing.Point(517, 56);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 350);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			//
			// leftPanel
			//
			this.leftPanel.BackColor = System.Drawing.Color.White;
			this.leftPanel.Controls.Add(this.refreshCategoryButton);
			this.leftPanel.Controls.Add(this.categoryListBox);
			this.leftPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.leftPanel.Location = new System.Drawing.Point(520, 56);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new System.Drawing.Size(104, 350);
			this.leftPanel.TabIndex = 5;
			//
			// refreshCategoryButton
			//
			this.refreshCategoryButton.BackColor = System.Drawing.SystemColors.Control;
			this.refreshCategoryButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.refreshCategoryButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.refreshCategoryButton.Location = new System.Drawing.Point(0, 326);
			this.refreshCategoryButton.Name = "refreshCategoryButton";
			this.refreshCategoryButton.Size = new System.Drawing.Size(104, 24);
			this.refreshCategoryButton.TabIndex = 1;
			this.refreshCategoryButton.Text = "Refresh";
			this.refreshCategoryButton.Click += new System.EventHandler(this.refreshCategoryButton_Click);
			//
			// categoryListBox
			//
			this.categoryListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.categoryListBox.CheckOnClick = true;
			this.categoryListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.categoryListBox.Location = new System.Drawing.Point(0, 0);
			this.categoryListBox.Name = "categoryListBox";
			this.categoryListBox.Size = new System.Drawing.Size(104, 345);
			this.categoryListBox.TabIndex = 0;
			this.categoryListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.categoryListBox_ItemCheck);
			//
			// panel2
			//
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.Controls.Add(this.statusLabel);
			this.panel2.Controls.Add(this.plainTextCheckBox);
			this.panel2.Controls.Add(this.titleTextBox);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(624, 56);
			this.panel2.TabIndex = 1;
			//
			// statusLabel
			//
			this.statusLabel.AutoSize = true;
			this.statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.statusLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.statusLabel.Location = new System.Drawing.Point(8, 32);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(30, 16);
			this.statusLabel.TabIndex = 5;
			this.statusLabel.Text = "Draft";
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// plainTextCheckBox
			//
			this.plainTextCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.plainTextCheckBox.Location = new System.Drawing.Point(144, 32);
			this.plainTextCheckBox.Name = "plainTextCheckBox";
			this.plainTextCheckBox.Size = new System.Drawing.Size(472, 16);
			this.plainTextCheckBox.TabIndex = 4;
			this.plainTextCheckBox.Text = "Post as plain text, smaller, better, and supported by all but no fomatting, color o" +
				"r style";
			//
			// titleTextBox
			//
			this.titleTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.titleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.titleTextBox.Location = new System.Drawing.Point(48, 8);
			this.titleTextBox.MaxLength = 255;
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(568, 20);
			this.titleTextBox.TabIndex = 3;
			this.titleTextBox.Text = "";
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "&Title:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// errorPanel
			//
			this.errorPanel.BackColor = System.Drawing.SystemColors.Info;
			this.errorPanel.Controls.Add(this.errorTextBox);
			this.errorPanel.Controls.Add(this.closeErrorPanelButton);
			this.errorPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.errorPanel.Location = new System.Drawing.Point(0, 368);
			this.errorPanel.Name = "errorPanel";
			this.errorPanel.Size = new System.Drawing.Size(624, 64);
			this.errorPanel.TabIndex = 5;
			this.errorPanel.Visible = false;
			//
			// errorTextBox
			//
			this.errorTextBox.BackColor = System.Drawing.SystemColors.Info;
			this.errorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.errorTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.errorTextBox.ForeColor = System.Drawing.Color.DarkRed;
			this.errorTextBox.Location = new System.Drawing.Point(8, 8);
			this.errorTextBox.Multiline = true;
			this.errorTextBox.Name = "errorTextBox";
			this.errorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.errorTextBox.Size = new System.Drawing.Size(584, 48);
			this.errorTextBox.TabIndex = 2;
			this.errorTextBox.Text = "(No error in post)";
			//
			// closeErrorPanelButton
			//
			this.closeErrorPanelButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.closeErrorPanelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.closeErrorPanelButton.Location = new System.Drawing.Point(600, 8);
			this.closeErrorPanelButton.Name = "closeErrorPanelButton";
			this.closeErrorPanelButton.Size = new System.Drawing.Size(16, 16);
			this.closeErrorPanelButton.TabIndex = 1;
			this.closeErrorPanelButton.Text = "x";
			this.closeErrorPanelButton.Click += new System.EventHandler(this.closeErrorPanelButton_Click);
			//
			// PostEditorControl
			//
			this.Controls.Add(this.errorPanel);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.DesignSandBar);
			this.Name = "PostEditorControl";
			this.Size = new System.Drawing.Size(624, 432);
			this.panel1.ResumeLayout(false);
			this.leftPanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.errorPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

		#region Property
		/// <summary>
		/// Reading has side effects, because each get pulls the current UI state into _Post and
		/// restamps its date.
		/// </summary>
		public Post CurrentPost
		{
			get
			{
				PreparePost();
				return _Post;
			}

			set
			{
				// The control edits the given object in place rather than a copy.
				_Post = value;
				ShowPost();
			}
		}
		#endregion

		#region Events

		private void refreshCategoryButton_Click(object sender, System.EventArgs e)
		{
			RefreshCategories();		
		}

		private void SetFont(object sender, EventArgs e)
		{
			TD.SandBar.MenuButtonItem i = (TD.SandBar.MenuButtonItem)sender;

			// The menu item's text, for example "Georgia", is passed as the font name.
			this._Editor.SetFont(i.Text);
		}

		private void SetSize(object sender, EventArgs e)
		{
			TD.SandBar.MenuButtonItem i = (TD.SandBar.MenuButtonItem)sender;

			// Size items are labelled "1" to "6", so parsing their text gives sizes 1 to 6.
			this._Editor.SetSize(int.Parse(i.Text));
		}


		private void categoryListBox_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
		
		}

		private void closeErrorPanelButton_Click(object sender, System.EventArgs e)
		{
			// This only hides the panel; the post's ErrorInPost is left as it is.
			errorPanel.Visible = false;		
		}

		private void _Editor_HandleCreated(object sender, EventArgs e)
		{
			// Completes the deferred load for a post that was assigned before the editor had a
			// handle.
			if(_Post != null)
				_Editor.DocumentHTML = _Post.Text;
		}

		#endregion

	}
}
