namespace ISIM
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.ListViewGroup favouriteListViewGroup = new System.Windows.Forms.ListViewGroup("favourite", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup onlineListViewGroup = new System.Windows.Forms.ListViewGroup("back", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup offlineListViewGroup = new System.Windows.Forms.ListViewGroup("offline", System.Windows.Forms.HorizontalAlignment.Left);
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.mainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.protocolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.autoRespondMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.muteSoundsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableEmoticonsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dontActivateChatWindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topMostMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.quickAddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllHistoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.awayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dndMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invisibleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportBugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactListView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.rowHeightImageList = new System.Windows.Forms.ImageList(this.components);
            this.contactMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.blockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.favouriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remindMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.awayTimer = new System.Windows.Forms.Timer(this.components);
            this.mainMenuStrip.SuspendLayout();
            this.contactMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItem,
            this.statusMenuItem,
            this.helpMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(234, 24);
            this.mainMenuStrip.TabIndex = 0;
            // 
            // mainMenuItem
            // 
            this.mainMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.protocolsMenuItem,
            this.preferencesMenuItem,
            this.mainSeparator1,
            this.autoRespondMenuItem,
            this.muteSoundsMenuItem,
            this.enableEmoticonsMenuItem,
            this.dontActivateChatWindowMenuItem,
            this.topMostMenuItem,
            this.mainSeparator2,
            this.quickAddMenuItem,
            this.removeAllHistoryMenuItem,
            this.mainSeparator3,
            this.exitMenuItem});
            this.mainMenuItem.Name = "mainMenuItem";
            this.mainMenuItem.Text = "main";
            // 
            // protocolsMenuItem
            // 
            this.protocolsMenuItem.Name = "protocolsMenuItem";
            this.protocolsMenuItem.Text = "protocols";
            this.protocolsMenuItem.Click += new System.EventHandler(this.protocolsMenuItem_Click);
            // 
            // preferencesMenuItem
            // 
            this.preferencesMenuItem.Name = "preferencesMenuItem";
            this.preferencesMenuItem.Text = "preferences";
            this.preferencesMenuItem.Click += new System.EventHandler(this.preferencesMenuItem_Click);
            // 
            // autoRespondMenuItem
            // 
            this.autoRespondMenuItem.CheckOnClick = true;
            this.autoRespondMenuItem.Name = "autoRespondMenuItem";
            this.autoRespondMenuItem.Tag = "autoRespondCheckBox";
            this.autoRespondMenuItem.Text = "autoRespond";
            this.autoRespondMenuItem.CheckedChanged += new System.EventHandler(this.optionMenuItem_CheckedChanged);
            // 
            // muteSoundsMenuItem
            // 
            this.muteSoundsMenuItem.CheckOnClick = true;
            this.muteSoundsMenuItem.Name = "muteSoundsMenuItem";
            this.muteSoundsMenuItem.Tag = "muteSounds";
            this.muteSoundsMenuItem.Text = "muteSounds";
            this.muteSoundsMenuItem.CheckedChanged += new System.EventHandler(this.optionMenuItem_CheckedChanged);
            // 
            // enableEmoticonsMenuItem
            // 
            this.enableEmoticonsMenuItem.Checked = true;
            this.enableEmoticonsMenuItem.CheckOnClick = true;
            this.enableEmoticonsMenuItem.Name = "enableEmoticonsMenuItem";
            this.enableEmoticonsMenuItem.Tag = "enableEmoticons";
            this.enableEmoticonsMenuItem.Text = "emoticons";
            this.enableEmoticonsMenuItem.CheckedChanged += new System.EventHandler(this.optionMenuItem_CheckedChanged);
            // 
            // dontActivateChatWindowMenuItem
            // 
            this.dontActivateChatWindowMenuItem.CheckOnClick = true;
            this.dontActivateChatWindowMenuItem.Name = "dontActivateChatWindowMenuItem";
            this.dontActivateChatWindowMenuItem.Tag = "dontActivateChatWindow";
            this.dontActivateChatWindowMenuItem.Text = "dontActivateChatWindow";
            this.dontActivateChatWindowMenuItem.CheckedChanged += new System.EventHandler(this.optionMenuItem_CheckedChanged);
            // 
            // topMostMenuItem
            // 
            this.topMostMenuItem.CheckOnClick = true;
            this.topMostMenuItem.Name = "topMostMenuItem";
            this.topMostMenuItem.Tag = "TopMost";
            this.topMostMenuItem.Text = "topMost";
            this.topMostMenuItem.CheckedChanged += new System.EventHandler(this.optionMenuItem_CheckedChanged);
            // 
            // quickAddMenuItem
            // 
            this.quickAddMenuItem.Name = "quickAddMenuItem";
            this.quickAddMenuItem.Text = "quickAdd";
            this.quickAddMenuItem.Click += new System.EventHandler(this.quickAddMenuItem_Click);
            // 
            // removeAllHistoryMenuItem
            // 
            this.removeAllHistoryMenuItem.Name = "removeAllHistoryMenuItem";
            this.removeAllHistoryMenuItem.Text = "removeAllHistory";
            this.removeAllHistoryMenuItem.Click += new System.EventHandler(this.removeAllHistoryMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "exit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // statusMenuItem
            // 
            this.statusMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineMenuItem,
            this.awayMenuItem,
            this.dndMenuItem,
            this.invisibleMenuItem});
            this.statusMenuItem.Name = "statusMenuItem";
            this.statusMenuItem.Text = "me";
            // 
            // onlineMenuItem
            // 
            this.onlineMenuItem.Name = "onlineMenuItem";
            this.onlineMenuItem.Text = "back";
            this.onlineMenuItem.Click += new System.EventHandler(this.onlineMenuItem_Click);
            // 
            // awayMenuItem
            // 
            this.awayMenuItem.Name = "awayMenuItem";
            this.awayMenuItem.Text = "away";
            this.awayMenuItem.Click += new System.EventHandler(this.awayMenuItem_Click);
            // 
            // dndMenuItem
            // 
            this.dndMenuItem.Name = "dndMenuItem";
            this.dndMenuItem.Text = "dnd";
            this.dndMenuItem.Click += new System.EventHandler(this.dndMenuItem_Click);
            // 
            // invisibleMenuItem
            // 
            this.invisibleMenuItem.Name = "invisibleMenuItem";
            this.invisibleMenuItem.Text = "invisible";
            this.invisibleMenuItem.Click += new System.EventHandler(this.invisibleMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkForUpdatesMenuItem,
            this.reportBugMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "help";
            // 
            // checkForUpdatesMenuItem
            // 
            this.checkForUpdatesMenuItem.Name = "checkForUpdatesMenuItem";
            this.checkForUpdatesMenuItem.Text = "checkForUpdates";
            this.checkForUpdatesMenuItem.Click += new System.EventHandler(this.checkForUpdatesMenuItem_Click);
            // 
            // reportBugMenuItem
            // 
            this.reportBugMenuItem.Name = "reportBugMenuItem";
            this.reportBugMenuItem.Text = "reportBUG";
            this.reportBugMenuItem.Click += new System.EventHandler(this.reportBugMenuItem_Click);
            // 
            // contactListView
            // 
            this.contactListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader});
            this.contactListView.ContextMenuStrip = this.contactMenu;
            this.contactListView.FullRowSelect = true;
            this.contactListView.Dock = System.Windows.Forms.DockStyle.Fill;
            favouriteListViewGroup.Name = "favouriteListViewGroup";
            onlineListViewGroup.Name = "onlineListViewGroup";
            offlineListViewGroup.Name = "offlineListViewGroup";
            this.contactListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            favouriteListViewGroup,
            onlineListViewGroup,
            offlineListViewGroup});
            this.contactListView.Location = new System.Drawing.Point(0, 24);
            this.contactListView.MultiSelect = false;
            this.contactListView.Name = "contactListView";
            this.contactListView.OwnerDraw = true;
            this.contactListView.Size = new System.Drawing.Size(234, 437);
            this.contactListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.contactListView.SmallImageList = this.rowHeightImageList;
            this.contactListView.TabIndex = 1;
            this.contactListView.View = System.Windows.Forms.View.Details;
            this.contactListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.contactListView_DrawItem);
            this.contactListView.DoubleClick += new System.EventHandler(this.contactListView_DoubleClick);
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Width = 210;
            // 
            // rowHeightImageList: its images are never drawn; their height sets the rows' height.
            // 
            this.rowHeightImageList.ImageSize = new System.Drawing.Size(1, 36);
            // 
            // contactMenu
            // 
            this.contactMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blockMenuItem,
            this.favouriteMenuItem,
            this.renameMenuItem,
            this.remindMenuItem});
            this.contactMenu.Name = "contactMenu";
            this.contactMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contactMenu_Opening);
            // 
            // blockMenuItem
            // 
            this.blockMenuItem.Name = "blockMenuItem";
            this.blockMenuItem.Text = "block";
            this.blockMenuItem.Click += new System.EventHandler(this.blockMenuItem_Click);
            // 
            // favouriteMenuItem
            // 
            this.favouriteMenuItem.Name = "favouriteMenuItem";
            this.favouriteMenuItem.Text = "favourite";
            this.favouriteMenuItem.Click += new System.EventHandler(this.favouriteMenuItem_Click);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.Name = "renameMenuItem";
            this.renameMenuItem.Text = "rename";
            this.renameMenuItem.Click += new System.EventHandler(this.renameMenuItem_Click);
            // 
            // remindMenuItem
            // 
            this.remindMenuItem.Name = "remindMenuItem";
            this.remindMenuItem.Text = "remindWhenAvailable";
            this.remindMenuItem.Click += new System.EventHandler(this.remindMenuItem_Click);
            // 
            // awayTimer
            // 
            this.awayTimer.Interval = 10000;
            this.awayTimer.Tick += new System.EventHandler(this.awayTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 461);
            this.Controls.Add(this.contactListView);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "MainForm";
            this.Text = "ISIM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.contactMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ListView contactListView;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ImageList rowHeightImageList;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItem;
        private System.Windows.Forms.ToolStripMenuItem protocolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesMenuItem;
        private System.Windows.Forms.ToolStripSeparator mainSeparator1;
        private System.Windows.Forms.ToolStripMenuItem autoRespondMenuItem;
        private System.Windows.Forms.ToolStripMenuItem muteSoundsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableEmoticonsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dontActivateChatWindowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topMostMenuItem;
        private System.Windows.Forms.ToolStripSeparator mainSeparator2;
        private System.Windows.Forms.ToolStripMenuItem quickAddMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllHistoryMenuItem;
        private System.Windows.Forms.ToolStripSeparator mainSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineMenuItem;
        private System.Windows.Forms.ToolStripMenuItem awayMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dndMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invisibleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportBugMenuItem;
        private System.Windows.Forms.ContextMenuStrip contactMenu;
        private System.Windows.Forms.ToolStripMenuItem blockMenuItem;
        private System.Windows.Forms.ToolStripMenuItem favouriteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remindMenuItem;
        private System.Windows.Forms.Timer awayTimer;
    }
}
