using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nimble.Model;
using Nimble.Utils;

namespace Nimble
{
    public sealed partial class frmMain : Form
    {
        void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            menuStrip = new MenuStrip();
            fileMenu = new ToolStripMenuItem();
            newSessionMenu = new ToolStripMenuItem();
            openSessionMenu = new ToolStripMenuItem();
            saveSessionMenu = new ToolStripMenuItem();
            saveSessionAsMenu = new ToolStripMenuItem();
            fileMenuSeparator1 = new ToolStripSeparator();
            editMenu = new ToolStripMenuItem();
            copyMenu = new ToolStripMenuItem();
            pasteMenu = new ToolStripMenuItem();
            clearMenu = new ToolStripMenuItem();
            viewMenu = new ToolStripMenuItem();
            zoomMenu = new ToolStripMenuItem();
            saveAsMenu = new ToolStripMenuItem();
            optionsMenu = new ToolStripMenuItem();
            helpMenu = new ToolStripMenuItem();
            aboutMenu = new ToolStripMenuItem();
            fileMenuSeparator2 = new ToolStripSeparator();
            recentMenu = new ToolStripMenuItem();
            recentMenuSeparator = new ToolStripSeparator();
            exportMenu = new ToolStripMenuItem();
            exportCsvMenu = new ToolStripMenuItem();
            exportTextMenu = new ToolStripMenuItem();
            exportHtmlMenu = new ToolStripMenuItem();
            exportMenuSeparator = new ToolStripSeparator();
            importMenu = new ToolStripMenuItem();
            importCsvMenu = new ToolStripMenuItem();
            importTextMenu = new ToolStripMenuItem();
            refreshMenu = new ToolStripMenuItem();
            resetMenu = new ToolStripMenuItem();
            viewMenuSeparator1 = new ToolStripSeparator();
            lockMenu = new ToolStripMenuItem();
            lockMenuSeparator = new ToolStripSeparator();
            leftMenu = new ToolStripMenuItem();
            showMenu = new ToolStripMenuItem();
            cutMenuItem = new ToolStripMenuItem();
            moreMenuItem15 = new ToolStripMenuItem();
            moreMenuItem16 = new ToolStripMenuItem();
            moreMenuItem17 = new ToolStripMenuItem();
            moreMenuItem18 = new ToolStripMenuItem();
            moreMenuSeparator2 = new ToolStripSeparator();
            findMenuItem = new ToolStripMenuItem();
            moreMenuItem20 = new ToolStripMenuItem();
            moreMenuItem21 = new ToolStripMenuItem();
            moreMenuSeparator3 = new ToolStripSeparator();
            leftRowDelimiterItem = new ToolStripMenuItem();
            leftColumnDelimiterItem = new ToolStripMenuItem();
            moreMenuItem22 = new ToolStripMenuItem();
            helpMenuItem = new ToolStripMenuItem();
            moreMenuItem24 = new ToolStripMenuItem();
            moreMenuItem25 = new ToolStripMenuItem();
            moreMenuSeparator4 = new ToolStripSeparator();
            aboutMenuItem = new ToolStripMenuItem();
            moreMenuItem27 = new ToolStripMenuItem();
            moreMenuItem28 = new ToolStripMenuItem();
            moreMenuSeparator5 = new ToolStripSeparator();
            rightRowDelimiterItem = new ToolStripMenuItem();
            rightColumnDelimiterItem = new ToolStripMenuItem();
            leftOpenMenu = new ToolStripMenuItem();
            leftSaveMenu = new ToolStripMenuItem();
            moreMenuItem30 = new ToolStripMenuItem();
            moreMenuItem31 = new ToolStripMenuItem();
            moreMenuSeparator6 = new ToolStripSeparator();
            leftClearMenu = new ToolStripMenuItem();
            leftRowDelimiterMenu = new ToolStripMenuItem();
            leftColumnDelimiterMenu = new ToolStripMenuItem();
            leftTitleMenu = new ToolStripMenuItem();
            leftSwapMenu = new ToolStripMenuItem();
            moreMenuSeparator7 = new ToolStripSeparator();
            resultRowDelimiterItem = new ToolStripMenuItem();
            resultColumnDelimiterItem = new ToolStripMenuItem();
            toolsMenu = new ToolStripMenuItem();
            rightOpenMenu = new ToolStripMenuItem();
            rightMenuSeparator1 = new ToolStripSeparator();
            editToolsMenu = new ToolStripMenuItem();
            helpMenuSeparator = new ToolStripSeparator();
            rightSaveMenu = new ToolStripMenuItem();
            rightClearMenu = new ToolStripMenuItem();
            rightRowDelimiterMenu = new ToolStripMenuItem();
            rightMenuSeparator2 = new ToolStripSeparator();
            rightColumnDelimiterMenu = new ToolStripMenuItem();
            rightTitleMenu = new ToolStripMenuItem();
            resultMenuSeparator1 = new ToolStripSeparator();
            resultMenu = new ToolStripMenuItem();
            resultSaveMenu = new ToolStripMenuItem();
            moreMenuItem32 = new ToolStripMenuItem();
            resultMenuSeparator2 = new ToolStripSeparator();
            resultRowDelimiterMenu = new ToolStripMenuItem();
            menuSeparator = new ToolStripSeparator();
            pasteMenuItem = new ToolStripMenuItem();
            deleteMenuItem = new ToolStripMenuItem();
            mainSplitter = new SplitContainer();
            resultSplitter = new SplitContainer();
            leftBadge = new Label();
            leftTextBox = new PasteTextBox();
            leftTitleBox = new TextBox();
            rightBadge = new Label();
            rightTextBox = new PasteTextBox();
            rightTitleBox = new TextBox();
            hintLabel = new Label();
            resultCountLabel = new Label();
            resultTextBox = new PasteTextBox();
            secondaryToolStrip = new ToolStrip();
            resultFontButton = new ToolStripButton();
            rightCopyButton = new ToolStripButton();
            resultCopyButton = new ToolStripButton();
            clearButton = new ToolStripButton();
            leftCopyButton = new ToolStripButton();
            runAllButton = new ToolStripButton();
            toolbarSeparator2 = new ToolStripSeparator();
            helpButton = new ToolStripButton();
            lockButton = new ToolStripButton();
            comparisonButton = new ToolStripDropDownButton();
            moreMenuItem1 = new ToolStripMenuItem();
            moreMenuItem2 = new ToolStripMenuItem();
            moreMenuItem3 = new ToolStripMenuItem();
            moreMenuItem4 = new ToolStripMenuItem();
            moreMenuItem5 = new ToolStripMenuItem();
            moreMenuItem6 = new ToolStripMenuItem();
            moreMenuItem7 = new ToolStripMenuItem();
            moreMenuItem8 = new ToolStripMenuItem();
            moreMenuItem9 = new ToolStripMenuItem();
            moreMenuItem10 = new ToolStripMenuItem();
            moreMenuItem11 = new ToolStripMenuItem();
            moreMenuItem12 = new ToolStripMenuItem();
            moreMenuItem13 = new ToolStripMenuItem();
            moreMenuItem14 = new ToolStripMenuItem();
            moreMenuItem29 = new ToolStripMenuItem();
            moreMenuSeparator1 = new ToolStripSeparator();
            mainToolStrip = new ToolStrip();
            recentFilesButton = new ToolStripSplitButton();
            distinctIncludeCountItem = new ToolStripMenuItem();
            openButton = new ToolStripButton();
            openSessionButton = new ToolStripButton();
            useResultAsLeftButton = new ToolStripButton();
            useResultAsRightButton = new ToolStripButton();
            toolbarSeparator1 = new ToolStripSeparator();
            toolTipHelper = new ToolTip(components);
            menuStrip.SuspendLayout();
            ((ISupportInitialize)mainSplitter).BeginInit();
            mainSplitter.Panel1.SuspendLayout();
            mainSplitter.Panel2.SuspendLayout();
            mainSplitter.SuspendLayout();
            ((ISupportInitialize)resultSplitter).BeginInit();
            resultSplitter.Panel1.SuspendLayout();
            resultSplitter.Panel2.SuspendLayout();
            resultSplitter.SuspendLayout();
            secondaryToolStrip.SuspendLayout();
            mainToolStrip.SuspendLayout();
            SuspendLayout();

            // menuStrip
            menuStrip.Items.AddRange(new ToolStripItem[] { fileMenu, exportCsvMenu, moreMenuItem15, moreMenuItem22, leftOpenMenu, toolsMenu, rightClearMenu });
            menuStrip.Location = new Point(0, 0);
            menuStrip.Name = StringTable.Get(1693648565);
            menuStrip.Size = new Size(829, 24);
            menuStrip.TabIndex = 3;
            menuStrip.Text = StringTable.Get(1693648565);

            // fileMenu
            fileMenu.DropDownItems.AddRange(new ToolStripItem[] { newSessionMenu, openSessionMenu, saveSessionMenu, saveSessionAsMenu, fileMenuSeparator1, editMenu, copyMenu, pasteMenu, saveAsMenu, fileMenuSeparator2, recentMenu, recentMenuSeparator, exportMenu });
            fileMenu.Name = StringTable.Get(1693648518);
            fileMenu.Size = new Size(37, 20);
            fileMenu.Text = StringTable.Get(1693648538);

            newSessionMenu.Image = (Image)resources.GetObject(StringTable.Get(1693648622));
            newSessionMenu.Name = StringTable.Get(1693648597);
            newSessionMenu.ShortcutKeys = Keys.N | Keys.Control;
            newSessionMenu.Size = new Size(187, 22);
            newSessionMenu.Text = StringTable.Get(1693648438);
            newSessionMenu.Click += (sender, e) => RestartApplication();

            openSessionMenu.Name = StringTable.Get(1693648384);
            openSessionMenu.ShortcutKeys = Keys.O | Keys.Control;
            openSessionMenu.Size = new Size(187, 22);
            openSessionMenu.Text = StringTable.Get(1693648483);
            openSessionMenu.Click += (sender, e) => OpenFromHistory(Noun.Session, new string[] { StringTable.Get(1693661244) }, GetSettings().SessionHistory);

            saveSessionMenu.Name = StringTable.Get(1693648511);
            saveSessionMenu.Size = new Size(187, 22);
            saveSessionMenu.Text = StringTable.Get(1693648472);
            saveSessionMenu.Click += (sender, e) => OpenLeftFile();

            saveSessionAsMenu.Name = StringTable.Get(1693648296);
            saveSessionAsMenu.Size = new Size(187, 22);
            saveSessionAsMenu.Text = StringTable.Get(1693648266);
            saveSessionAsMenu.Click += OnOpenRightFileClick;

            fileMenuSeparator1.Name = StringTable.Get(1693648283);
            fileMenuSeparator1.Size = new Size(184, 6);

            editMenu.Name = StringTable.Get(1693648380);
            editMenu.ShortcutKeys = Keys.S | Keys.Control;
            editMenu.Size = new Size(187, 22);
            editMenu.Text = StringTable.Get(1693648351);
            editMenu.Click += OnSaveSessionClick;

            copyMenu.Name = StringTable.Get(1693648171);
            copyMenu.Size = new Size(187, 22);
            copyMenu.Text = StringTable.Get(1693648144);
            copyMenu.Click += (sender, e) => SaveSessionAs();

            pasteMenu.DropDownItems.AddRange(new ToolStripItem[] { clearMenu, viewMenu, zoomMenu });
            pasteMenu.Image = (Image)resources.GetObject(StringTable.Get(1693648234));
            pasteMenu.Name = StringTable.Get(1693648201);
            pasteMenu.Size = new Size(187, 22);
            pasteMenu.Text = StringTable.Get(1693648034);

            clearMenu.Name = StringTable.Get(1693648056);
            clearMenu.Size = new Size(133, 22);
            clearMenu.Text = StringTable.Get(1693648024);
            clearMenu.Click += OnSaveLeftFileClick;

            viewMenu.Name = StringTable.Get(1693648104);
            viewMenu.Size = new Size(133, 22);
            viewMenu.Text = StringTable.Get(1693648073);
            viewMenu.Click += (sender, e) => SaveRightFile();

            zoomMenu.Name = StringTable.Get(1693648090);
            zoomMenu.Size = new Size(133, 22);
            zoomMenu.Text = StringTable.Get(1693647876);
            zoomMenu.Click += OnSaveResultFileClick;

            saveAsMenu.DropDownItems.AddRange(new ToolStripItem[] { optionsMenu, helpMenu, aboutMenu });
            saveAsMenu.Name = StringTable.Get(1693647894);
            saveAsMenu.Size = new Size(187, 22);
            saveAsMenu.Text = StringTable.Get(1693647987);

            optionsMenu.Name = StringTable.Get(1693647956);
            optionsMenu.Size = new Size(156, 22);
            optionsMenu.Text = StringTable.Get(1693649846);
            optionsMenu.Click += (sender, e) => SaveLeftFileAs();

            helpMenu.Name = StringTable.Get(1693649804);
            helpMenu.Size = new Size(156, 22);
            helpMenu.Text = StringTable.Get(1693649903);
            helpMenu.Click += OnSaveRightFileAsClick;

            aboutMenu.Name = StringTable.Get(1693649862);
            aboutMenu.Size = new Size(156, 22);
            aboutMenu.Text = StringTable.Get(1693649699);
            aboutMenu.Click += (sender, e) => SaveResultFileAs();

            fileMenuSeparator2.Name = StringTable.Get(1693649723);
            fileMenuSeparator2.Size = new Size(184, 6);

            recentMenu.Name = StringTable.Get(1693649692);
            recentMenu.Size = new Size(187, 22);
            recentMenu.Text = StringTable.Get(1693649778);

            recentMenuSeparator.Name = StringTable.Get(1693649742);
            recentMenuSeparator.Size = new Size(184, 6);

            exportMenu.Name = StringTable.Get(1693649575);
            exportMenu.ShortcutKeys = Keys.F4 | Keys.Alt;
            exportMenu.Size = new Size(187, 22);
            exportMenu.Text = StringTable.Get(1693649595);
            exportMenu.Click += OnExitMenuClick;

            // exportCsvMenu
            exportCsvMenu.DropDownItems.AddRange(new ToolStripItem[] { exportTextMenu, exportHtmlMenu, exportMenuSeparator, importMenu, importCsvMenu, importTextMenu, refreshMenu, resetMenu, viewMenuSeparator1, lockMenu, lockMenuSeparator, leftMenu, showMenu, cutMenuItem });
            exportCsvMenu.Name = StringTable.Get(1693649551);
            exportCsvMenu.Size = new Size(39, 20);
            exportCsvMenu.Text = StringTable.Get(1693649635);

            exportTextMenu.Image = (Image)resources.GetObject(StringTable.Get(1693649655));
            exportTextMenu.Name = StringTable.Get(1693649617);
            exportTextMenu.Size = new Size(158, 22);
            exportTextMenu.Text = StringTable.Get(1693649461);
            exportTextMenu.Click += OnUndoMenuClick;

            exportHtmlMenu.Image = (Image)resources.GetObject(StringTable.Get(1693649465));
            exportHtmlMenu.Name = StringTable.Get(1693649435);
            exportHtmlMenu.Size = new Size(158, 22);
            exportHtmlMenu.Text = StringTable.Get(1693649535);
            exportHtmlMenu.Click += OnNoOpClick;

            exportMenuSeparator.Name = StringTable.Get(1693649475);
            exportMenuSeparator.Size = new Size(155, 6);

            importMenu.Image = (Image)resources.GetObject(StringTable.Get(1693649316));
            importMenu.Name = StringTable.Get(1693649285);
            importMenu.Size = new Size(158, 22);
            importMenu.Text = StringTable.Get(1693649304);
            importMenu.Click += (sender, e) => OnCutClick();

            importCsvMenu.Image = (Image)resources.GetObject(StringTable.Get(1693649379));
            importCsvMenu.Name = StringTable.Get(1693649357);
            importCsvMenu.Size = new Size(158, 22);
            importCsvMenu.Text = StringTable.Get(1693649185);
            importCsvMenu.Click += (sender, e) => OnCopyClick();

            importTextMenu.Image = (Image)resources.GetObject(StringTable.Get(1693649205));
            importTextMenu.Name = StringTable.Get(1693649168);
            importTextMenu.Size = new Size(158, 22);
            importTextMenu.Text = StringTable.Get(1693649269);
            importTextMenu.Click += OnPasteMenuClick;

            refreshMenu.Image = (Image)resources.GetObject(StringTable.Get(1693649274));
            refreshMenu.Name = StringTable.Get(1693649062);
            refreshMenu.Size = new Size(158, 22);
            refreshMenu.Text = StringTable.Get(1693649028);
            refreshMenu.Click += (sender, e) => OnDeleteClick();

            resetMenu.Name = StringTable.Get(1693649034);
            resetMenu.Size = new Size(158, 22);
            resetMenu.Text = StringTable.Get(1693649130);
            resetMenu.Click += OnClearMenuClick;

            viewMenuSeparator1.Name = StringTable.Get(1693649146);
            viewMenuSeparator1.Size = new Size(155, 6);

            lockMenu.Name = StringTable.Get(1693649107);
            lockMenu.Size = new Size(158, 22);
            lockMenu.Text = StringTable.Get(1693648948);
            lockMenu.Click += OnSelectAllMenuClick;

            lockMenuSeparator.Name = StringTable.Get(1693648902);
            lockMenuSeparator.Size = new Size(155, 6);

            leftMenu.Image = ImageResources.GetBitmap08();
            leftMenu.Name = StringTable.Get(1693648927);
            leftMenu.ShortcutKeys = Keys.F | Keys.Control;
            leftMenu.Size = new Size(158, 22);
            leftMenu.Text = StringTable.Get(1693649018);
            leftMenu.Click += (sender, e) =>
            {
                if (GetSettings().IsLocked)
                {
                    ShowActivationDialog(StringTable.Get(1693661200));
                    return;
                }
                ShowFindDialog();
            };

            showMenu.Image = ImageResources.GetBitmap10();
            showMenu.Name = StringTable.Get(1693648974);
            showMenu.ShortcutKeys = Keys.F3;
            showMenu.Size = new Size(158, 22);
            showMenu.Text = StringTable.Get(1693650862);
            showMenu.Click += (sender, e) =>
            {
                if (GetSettings().IsLocked)
                {
                    ShowActivationDialog(StringTable.Get(1693661200));
                    return;
                }
                OnFindNextClick();
            };

            cutMenuItem.Name = StringTable.Get(1693650874);
            cutMenuItem.ShortcutKeys = Keys.H | Keys.Control;
            cutMenuItem.Size = new Size(158, 22);
            cutMenuItem.Text = StringTable.Get(1693650841);
            cutMenuItem.Click += (sender, e) =>
            {
                if (GetSettings().IsLocked)
                {
                    ShowActivationDialog(StringTable.Get(1693661200));
                    return;
                }
                ShowFindDialog();
            };

            // moreMenuItem15
            moreMenuItem15.DropDownItems.AddRange(new ToolStripItem[] { moreMenuItem16, moreMenuItem17, moreMenuItem18, moreMenuSeparator2, findMenuItem, moreMenuItem20, moreMenuItem21, moreMenuSeparator3, leftRowDelimiterItem, leftColumnDelimiterItem });
            moreMenuItem15.Name = StringTable.Get(1693650920);
            moreMenuItem15.Size = new Size(39, 20);
            moreMenuItem15.Text = StringTable.Get(1693656212);
            moreMenuItem15.Paint += (sender, e) => BuildColumnMenu(moreMenuItem17, leftTextBox, GetSettings().LeftRowDelimiter, GetSettings().LeftColumnDelimiter);

            moreMenuItem16.Image = ImageResources.GetBitmap19();
            moreMenuItem16.Name = StringTable.Get(1693650892);
            moreMenuItem16.Size = new Size(175, 22);
            moreMenuItem16.Text = StringTable.Get(1693658240);
            moreMenuItem16.Click += (sender, e) => ApplySort(leftTextBox);

            moreMenuItem17.Name = StringTable.Get(1693650732);
            moreMenuItem17.Size = new Size(175, 22);
            moreMenuItem17.Text = StringTable.Get(1693648667);
            moreMenuItem17.ToolTipText = StringTable.Get(1693650708);

            moreMenuItem18.Name = StringTable.Get(1693650801);
            moreMenuItem18.Size = new Size(175, 22);
            moreMenuItem18.Text = StringTable.Get(1693650783);
            moreMenuItem18.Click += (sender, e) =>
            {
                GetSettings().CustomLeftSortSettings = EditSortSettings(GetSettings().CustomLeftSortSettings, StringTable.Get(1693656212), leftTextBox, GetSettings().LeftRowDelimiter, GetSettings().LeftColumnDelimiter);
            };

            moreMenuSeparator2.Name = StringTable.Get(1693650612);
            moreMenuSeparator2.Size = new Size(172, 6);

            findMenuItem.Name = StringTable.Get(1693650574);
            findMenuItem.Size = new Size(175, 22);
            findMenuItem.Text = StringTable.Get(1693650674);
            findMenuItem.Click += (sender, e) => ApplyDeduplicate(leftTextBox, false, GetSettings().LeftColumnDelimiter, GetSettings().LeftRowDelimiter);

            moreMenuItem20.Image = ImageResources.GetBitmap14();
            moreMenuItem20.Name = StringTable.Get(1693650634);
            moreMenuItem20.Size = new Size(175, 22);
            moreMenuItem20.Text = StringTable.Get(1693658438);
            moreMenuItem20.Click += OnReverseLeftClick;

            moreMenuItem21.Image = ImageResources.GetBitmap13();
            moreMenuItem21.Name = StringTable.Get(1693650484);
            moreMenuItem21.Size = new Size(175, 22);
            moreMenuItem21.Text = StringTable.Get(1693650455);
            moreMenuItem21.Click += (sender, e) => ApplyShuffle(leftTextBox);

            moreMenuSeparator3.Name = StringTable.Get(1693650533);
            moreMenuSeparator3.Size = new Size(172, 6);

            leftRowDelimiterItem.Name = StringTable.Get(1693650559);
            leftRowDelimiterItem.Size = new Size(175, 22);
            leftRowDelimiterItem.Text = StringTable.Get(1693650343);
            leftRowDelimiterItem.Click += OnLeftRowDelimiterClick;

            leftColumnDelimiterItem.Name = StringTable.Get(1693650355);
            leftColumnDelimiterItem.Size = new Size(175, 22);
            leftColumnDelimiterItem.Text = StringTable.Get(1693650406);
            leftColumnDelimiterItem.Click += (sender, e) =>
            {
                GetSettings().LeftColumnDelimiter = PromptForDelimiter(GetSettings().LeftColumnDelimiter, StringTable.Get(1693656212), StringTable.Get(1693648662));
                leftColumnDelimiterItem.Text = StringTable.Get(1693661371) + EscapeText(GetSettings().LeftColumnDelimiter);
                comparisonMenuOutdated = true;
            };

            // moreMenuItem22
            moreMenuItem22.DropDownItems.AddRange(new ToolStripItem[] { helpMenuItem, moreMenuItem24, moreMenuItem25, moreMenuSeparator4, aboutMenuItem, moreMenuItem27, moreMenuItem28, moreMenuSeparator5, rightRowDelimiterItem, rightColumnDelimiterItem });
            moreMenuItem22.Name = StringTable.Get(1693650429);
            moreMenuItem22.Size = new Size(47, 20);
            moreMenuItem22.Text = StringTable.Get(1693656256);
            moreMenuItem22.Paint += RebuildRightColumnMenu;

            helpMenuItem.Image = ImageResources.GetBitmap19();
            helpMenuItem.Name = StringTable.Get(1693650386);
            helpMenuItem.Size = new Size(175, 22);
            helpMenuItem.Text = StringTable.Get(1693658240);
            helpMenuItem.Click += OnSortRightClick;

            moreMenuItem24.Name = StringTable.Get(1693650227);
            moreMenuItem24.Size = new Size(175, 22);
            moreMenuItem24.Text = StringTable.Get(1693648667);

            moreMenuItem25.Name = StringTable.Get(1693650276);
            moreMenuItem25.Size = new Size(175, 22);
            moreMenuItem25.Text = StringTable.Get(1693650783);
            moreMenuItem25.Click += OnCustomRightSortClick;

            moreMenuSeparator4.Name = StringTable.Get(1693650243);
            moreMenuSeparator4.Size = new Size(172, 6);

            aboutMenuItem.Name = StringTable.Get(1693650085);
            aboutMenuItem.Size = new Size(175, 22);
            aboutMenuItem.Text = StringTable.Get(1693650674);
            aboutMenuItem.Click += OnDistinctRightClick;

            moreMenuItem27.Image = ImageResources.GetBitmap14();
            moreMenuItem27.Name = StringTable.Get(1693650058);
            moreMenuItem27.Size = new Size(175, 22);
            moreMenuItem27.Text = StringTable.Get(1693658438);
            moreMenuItem27.Click += (sender, e) => ApplyReverse(rightTextBox);

            moreMenuItem28.Image = ImageResources.GetBitmap13();
            moreMenuItem28.Name = StringTable.Get(1693650165);
            moreMenuItem28.Size = new Size(175, 22);
            moreMenuItem28.Text = StringTable.Get(1693650455);
            moreMenuItem28.Click += (sender, e) => ApplyShuffle(rightTextBox);

            moreMenuSeparator5.Name = StringTable.Get(1693650129);
            moreMenuSeparator5.Size = new Size(172, 6);

            rightRowDelimiterItem.Name = StringTable.Get(1693649963);
            rightRowDelimiterItem.Size = new Size(175, 22);
            rightRowDelimiterItem.Text = StringTable.Get(1693650343);
            rightRowDelimiterItem.Click += (sender, e) =>
            {
                GetSettings().RightRowDelimiter = PromptForDelimiter(GetSettings().RightRowDelimiter, StringTable.Get(1693656256), StringTable.Get(1693648652));
                rightRowDelimiterItem.Text = StringTable.Get(1693661357) + EscapeText(GetSettings().RightRowDelimiter);
                comparisonMenuOutdated = true;
            };

            rightColumnDelimiterItem.Name = StringTable.Get(1693649948);
            rightColumnDelimiterItem.Size = new Size(175, 22);
            rightColumnDelimiterItem.Text = StringTable.Get(1693650406);
            rightColumnDelimiterItem.Click += (sender, e) =>
            {
                GetSettings().RightColumnDelimiter = PromptForDelimiter(GetSettings().RightColumnDelimiter, StringTable.Get(1693656256), StringTable.Get(1693648662));
                rightColumnDelimiterItem.Text = StringTable.Get(1693661371) + EscapeText(GetSettings().RightColumnDelimiter);
                comparisonMenuOutdated = true;
            };

            // leftOpenMenu
            leftOpenMenu.DropDownItems.AddRange(new ToolStripItem[] { leftSaveMenu, moreMenuItem30, moreMenuItem31, moreMenuSeparator6, leftClearMenu, leftRowDelimiterMenu, leftColumnDelimiterMenu, leftTitleMenu, leftSwapMenu, moreMenuSeparator7, resultRowDelimiterItem, resultColumnDelimiterItem });
            leftOpenMenu.Name = StringTable.Get(1693649984);
            leftOpenMenu.Size = new Size(51, 20);
            leftOpenMenu.Text = StringTable.Get(1693656276);
            leftOpenMenu.Paint += (sender, e) => BuildColumnMenu(moreMenuItem30, resultTextBox, GetSettings().ResultRowDelimiter, GetSettings().ResultColumnDelimiter);

            leftSaveMenu.Image = ImageResources.GetBitmap17();
            leftSaveMenu.Name = StringTable.Get(1693651878);
            leftSaveMenu.Size = new Size(174, 22);
            leftSaveMenu.Text = StringTable.Get(1693651840);
            leftSaveMenu.ToolTipText = StringTable.Get(1693651860);
            leftSaveMenu.Click += (sender, e) => ApplySort(resultTextBox);

            moreMenuItem30.Name = StringTable.Get(1693651959);
            moreMenuItem30.Size = new Size(174, 22);
            moreMenuItem30.Text = StringTable.Get(1693648667);

            moreMenuItem31.Name = StringTable.Get(1693651929);
            moreMenuItem31.Size = new Size(174, 22);
            moreMenuItem31.Text = StringTable.Get(1693650783);
            moreMenuItem31.Click += (sender, e) =>
            {
                GetSettings().CustomResultSortSettings = EditSortSettings(GetSettings().CustomResultSortSettings, StringTable.Get(1693656276), resultTextBox, GetSettings().ResultRowDelimiter, GetSettings().ResultColumnDelimiter);
            };

            moreMenuSeparator6.Name = StringTable.Get(1693651713);
            moreMenuSeparator6.Size = new Size(171, 6);

            leftClearMenu.Image = ImageResources.GetBitmap17();
            leftClearMenu.Name = StringTable.Get(1693651739);
            leftClearMenu.Size = new Size(174, 22);
            leftClearMenu.Text = StringTable.Get(1693651785);
            leftClearMenu.ToolTipText = StringTable.Get(1693651618);
            leftClearMenu.Click += OnDistinctResultMenuClick;

            leftRowDelimiterMenu.Image = ImageResources.GetBitmap14();
            leftRowDelimiterMenu.Name = StringTable.Get(1693651682);
            leftRowDelimiterMenu.Size = new Size(174, 22);
            leftRowDelimiterMenu.Text = StringTable.Get(1693651662);
            leftRowDelimiterMenu.ToolTipText = StringTable.Get(1693651676);
            leftRowDelimiterMenu.Click += OnReverseResultMenuClick;

            leftColumnDelimiterMenu.Image = ImageResources.GetBitmap13();
            leftColumnDelimiterMenu.Name = StringTable.Get(1693651469);
            leftColumnDelimiterMenu.Size = new Size(174, 22);
            leftColumnDelimiterMenu.Text = StringTable.Get(1693651562);
            leftColumnDelimiterMenu.ToolTipText = StringTable.Get(1693651577);
            leftColumnDelimiterMenu.Click += (sender, e) => ApplyShuffle(resultTextBox);

            leftTitleMenu.Image = ImageResources.GetBitmap21();
            leftTitleMenu.Name = StringTable.Get(1693651547);
            leftTitleMenu.Size = new Size(174, 22);
            leftTitleMenu.Text = StringTable.Get(1693661293);
            leftTitleMenu.Click += (sender, e) => CopyResultToLeft();

            leftSwapMenu.Image = ImageResources.GetBitmap22();
            leftSwapMenu.Name = StringTable.Get(1693651331);
            leftSwapMenu.Size = new Size(174, 22);
            leftSwapMenu.Text = StringTable.Get(1693661304);
            leftSwapMenu.Click += OnCopyResultToRightClick;

            moreMenuSeparator7.Name = StringTable.Get(1693651444);
            moreMenuSeparator7.Size = new Size(171, 6);

            resultRowDelimiterItem.Name = StringTable.Get(1693651406);
            resultRowDelimiterItem.Size = new Size(174, 22);
            resultRowDelimiterItem.Text = StringTable.Get(1693650343);
            resultRowDelimiterItem.Click += OnResultRowDelimiterClick;

            resultColumnDelimiterItem.Name = StringTable.Get(1693651248);
            resultColumnDelimiterItem.Size = new Size(174, 22);
            resultColumnDelimiterItem.Text = StringTable.Get(1693650406);
            resultColumnDelimiterItem.Click += (sender, e) =>
            {
                GetSettings().ResultColumnDelimiter = PromptForDelimiter(GetSettings().ResultColumnDelimiter, StringTable.Get(1693656276), StringTable.Get(1693648662));
                resultColumnDelimiterItem.Text = StringTable.Get(1693661371) + EscapeText(GetSettings().ResultColumnDelimiter);
                comparisonMenuOutdated = true;
            };

            // toolsMenu
            toolsMenu.DropDownItems.AddRange(new ToolStripItem[] { rightOpenMenu, rightMenuSeparator1, editToolsMenu, helpMenuSeparator, rightSaveMenu });
            toolsMenu.Name = StringTable.Get(1693651301);
            toolsMenu.Size = new Size(47, 20);
            toolsMenu.Text = StringTable.Get(1693651322);

            rightOpenMenu.Image = ImageResources.GetBitmap03();
            rightOpenMenu.Name = StringTable.Get(1693651279);
            rightOpenMenu.Size = new Size(189, 22);
            rightOpenMenu.Text = StringTable.Get(1693651120);
            rightOpenMenu.Click += (sender, e) => OnNewWindowClick();

            rightMenuSeparator1.Name = StringTable.Get(1693651082);
            rightMenuSeparator1.Size = new Size(186, 6);

            editToolsMenu.Name = StringTable.Get(1693651180);
            editToolsMenu.Size = new Size(189, 22);
            editToolsMenu.Text = StringTable.Get(1693651145);
            editToolsMenu.Click += (sender, e) =>
            {
                var toolsForm = new ToolsForm(GetSettings(), XmlFileHelper.DeepClone<List<Tool>>(GetSettings().Tools), toolVariables);
                toolsForm.Icon = Icon;
                toolsForm.StartPosition = FormStartPosition.CenterParent;
                if (toolsForm.ShowDialog() == DialogResult.OK)
                {
                    GetSettings().Tools = toolsForm.Tools;
                    IOUtils.SaveSettings(GetSettings());
                    RebuildToolsMenu(GetSettings().Tools);
                    RebuildToolbar(GetSettings().Tools);
                }
                toolsForm.Dispose();
            };

            helpMenuSeparator.Name = StringTable.Get(1693650977);
            helpMenuSeparator.Size = new Size(186, 6);

            rightSaveMenu.Image = (Image)resources.GetObject(StringTable.Get(1693651002));
            rightSaveMenu.Name = StringTable.Get(1693651047);
            rightSaveMenu.Size = new Size(189, 22);
            rightSaveMenu.Text = StringTable.Get(1693660004);
            rightSaveMenu.Click += (sender, e) => OnSettingsClick();

            // rightClearMenu
            rightClearMenu.DropDownItems.AddRange(new ToolStripItem[] { rightRowDelimiterMenu, rightMenuSeparator2, rightColumnDelimiterMenu, rightTitleMenu, resultMenuSeparator1, resultMenu, resultSaveMenu, moreMenuItem32, resultMenuSeparator2, resultRowDelimiterMenu, menuSeparator, pasteMenuItem, deleteMenuItem });
            rightClearMenu.Name = StringTable.Get(1693651014);
            rightClearMenu.Size = new Size(44, 20);
            rightClearMenu.Text = StringTable.Get(1693651035);

            rightRowDelimiterMenu.Image = (Image)resources.GetObject(StringTable.Get(1693652911));
            rightRowDelimiterMenu.Name = StringTable.Get(1693652874);
            rightRowDelimiterMenu.ShortcutKeys = Keys.F1;
            rightRowDelimiterMenu.Size = new Size(173, 22);
            rightRowDelimiterMenu.Text = StringTable.Get(1693652975);
            rightRowDelimiterMenu.Click += (sender, e) => OnHelpContentsClick();

            rightMenuSeparator2.Name = StringTable.Get(1693652978);
            rightMenuSeparator2.Size = new Size(170, 6);

            rightColumnDelimiterMenu.Image = ImageResources.GetBitmap06();
            rightColumnDelimiterMenu.Name = StringTable.Get(1693652948);
            rightColumnDelimiterMenu.Size = new Size(173, 22);
            rightColumnDelimiterMenu.Text = StringTable.Get(1693652787);
            rightColumnDelimiterMenu.Click += (sender, e) => OpenHelp();

            rightTitleMenu.Image = ImageResources.GetBitmap07();
            rightTitleMenu.Name = StringTable.Get(1693652747);
            rightTitleMenu.Size = new Size(173, 22);
            rightTitleMenu.Text = StringTable.Get(1693652853);
            rightTitleMenu.Click += (sender, e) => OpenVersionPage();

            resultMenuSeparator1.Name = StringTable.Get(1693652800);
            resultMenuSeparator1.Size = new Size(170, 6);

            resultMenu.Name = StringTable.Get(1693652826);
            resultMenu.Size = new Size(173, 22);
            resultMenu.Text = StringTable.Get(1693652609);
            resultMenu.Click += (sender, e) => CheckForUpdates(true);

            resultSaveMenu.Name = StringTable.Get(1693652633);
            resultSaveMenu.Size = new Size(173, 22);
            resultSaveMenu.Text = StringTable.Get(1693652677);
            resultSaveMenu.Click += (sender, e) => OpenLicense();

            moreMenuItem32.Name = StringTable.Get(1693652702);
            moreMenuItem32.Size = new Size(173, 22);
            moreMenuItem32.Text = StringTable.Get(1693652542);
            moreMenuItem32.ToolTipText = StringTable.Get(1693652494);
            moreMenuItem32.Click += (sender, e) =>
            {
                DialogResult result = new BrowseDocument(StringTable.Get(1693661493))
                {
                    Text = AppInfo.DataFolderName + StringTable.Get(1693661444),
                    StartPosition = FormStartPosition.CenterParent
                }.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    GetSettings().EulaAccepted = true;
                    IOUtils.SaveSettings(GetSettings());
                    return;
                }
                if (result == DialogResult.Abort)
                {
                    GetSettings().EulaAccepted = false;
                    IOUtils.SaveSettings(GetSettings());
                    Application.Exit();
                }
            };

            resultMenuSeparator2.Name = StringTable.Get(1693652596);
            resultMenuSeparator2.Size = new Size(170, 6);

            resultRowDelimiterMenu.Name = StringTable.Get(1693652558);
            resultRowDelimiterMenu.Size = new Size(173, 22);
            resultRowDelimiterMenu.Text = StringTable.Get(1693652396);
            resultRowDelimiterMenu.Click += (sender, e) => ShowAboutBox();

            menuSeparator.Name = StringTable.Get(1693652400);
            menuSeparator.Size = new Size(170, 6);

            pasteMenuItem.Font = new Font(StringTable.Get(1693652369), 9f, FontStyle.Bold);
            pasteMenuItem.Name = StringTable.Get(1693652448);
            pasteMenuItem.Size = new Size(173, 22);
            pasteMenuItem.Text = StringTable.Get(1693652431);
            pasteMenuItem.Click += (sender, e) => OnActivateClick();

            deleteMenuItem.Image = ImageResources.GetBitmap01();
            deleteMenuItem.Name = StringTable.Get(1693652262);
            deleteMenuItem.Size = new Size(173, 22);
            deleteMenuItem.Text = StringTable.Get(1693652237);
            deleteMenuItem.Click += OnWebsiteClick;

            // mainSplitter
            mainSplitter.Dock = DockStyle.Fill;
            mainSplitter.Location = new Point(0, 24);
            mainSplitter.Name = StringTable.Get(1693652324);
            mainSplitter.Orientation = Orientation.Horizontal;
            mainSplitter.Panel1.Controls.Add(resultSplitter);
            mainSplitter.Panel2.Controls.Add(hintLabel);
            mainSplitter.Panel2.Controls.Add(resultCountLabel);
            mainSplitter.Panel2.Controls.Add(resultTextBox);
            mainSplitter.Panel2.Controls.Add(secondaryToolStrip);
            mainSplitter.Panel2.Controls.Add(mainToolStrip);
            mainSplitter.Size = new Size(829, 315);
            mainSplitter.SplitterDistance = 148;
            mainSplitter.TabIndex = 4;
            mainSplitter.TabStop = false;

            // resultSplitter
            resultSplitter.Dock = DockStyle.Fill;
            resultSplitter.Location = new Point(0, 0);
            resultSplitter.Name = StringTable.Get(1693652338);
            resultSplitter.Panel1.Controls.Add(leftBadge);
            resultSplitter.Panel1.Controls.Add(leftTextBox);
            resultSplitter.Panel1.Controls.Add(leftTitleBox);
            resultSplitter.Panel2.Controls.Add(rightBadge);
            resultSplitter.Panel2.Controls.Add(rightTextBox);
            resultSplitter.Panel2.Controls.Add(rightTitleBox);
            resultSplitter.Size = new Size(829, 148);
            resultSplitter.SplitterDistance = 413;
            resultSplitter.TabIndex = 0;
            resultSplitter.TabStop = false;

            // leftBadge
            leftBadge.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            leftBadge.BackColor = Color.LemonChiffon;
            leftBadge.Cursor = Cursors.Hand;
            leftBadge.Location = new Point(337, 95);
            leftBadge.Name = StringTable.Get(1693652296);
            leftBadge.Size = new Size(75, 13);
            leftBadge.TabIndex = 4;
            leftBadge.TextAlign = ContentAlignment.BottomRight;
            leftBadge.Visible = false;
            leftBadge.TextChanged += (sender, e) => AlignLabelToBox(leftBadge, leftTextBox);
            leftBadge.Click += (sender, e) => leftBadge.Visible = false;

            // leftTextBox
            leftTextBox.Dock = DockStyle.Fill;
            leftTextBox.Font = new Font(StringTable.Get(1693648679), 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            leftTextBox.Location = new Point(0, 25);
            leftTextBox.MaxLength = 2147483646;
            leftTextBox.Multiline = true;
            leftTextBox.Name = StringTable.Get(1693652307);
            leftTextBox.ScrollBars = ScrollBars.Vertical;
            leftTextBox.Size = new Size(413, 123);
            leftTextBox.TabIndex = 1;
            leftTextBox.TextChanged += (sender, e) => comparisonMenuOutdated = true;
            leftTextBox.KeyDown += OnLeftEditorKeyDown;
            leftTextBox.Leave += (sender, e) =>
            {
                if (comparisonMenuOutdated) RebuildComparisonMenu();
            };

            // leftTitleBox
            leftTitleBox.Dock = DockStyle.Top;
            leftTitleBox.Font = new Font(StringTable.Get(1693648679), 11.25f);
            leftTitleBox.Location = new Point(0, 0);
            leftTitleBox.Name = StringTable.Get(1693652134);
            leftTitleBox.Size = new Size(413, 25);
            leftTitleBox.TabIndex = 0;
            leftTitleBox.Text = StringTable.Get(1693656212);
            toolTipHelper.SetToolTip(leftTitleBox, StringTable.Get(1693652150));

            // rightBadge
            rightBadge.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            rightBadge.BackColor = Color.LemonChiffon;
            rightBadge.Cursor = Cursors.Hand;
            rightBadge.Location = new Point(336, 95);
            rightBadge.Name = StringTable.Get(1693652120);
            rightBadge.Size = new Size(75, 13);
            rightBadge.TabIndex = 4;
            rightBadge.TextAlign = ContentAlignment.BottomRight;
            rightBadge.Visible = false;
            rightBadge.TextChanged += (sender, e) => AlignLabelToBox(rightBadge, rightTextBox);
            rightBadge.Click += (sender, e) => rightBadge.Visible = false;

            // rightTextBox
            rightTextBox.Dock = DockStyle.Fill;
            rightTextBox.Font = new Font(StringTable.Get(1693648679), 11.25f);
            rightTextBox.Location = new Point(0, 25);
            rightTextBox.MaxLength = 2147483646;
            rightTextBox.Multiline = true;
            rightTextBox.Name = StringTable.Get(1693652195);
            rightTextBox.ScrollBars = ScrollBars.Vertical;
            rightTextBox.Size = new Size(412, 123);
            rightTextBox.TabIndex = 1;
            rightTextBox.TextChanged += MarkChanged;
            rightTextBox.KeyDown += OnRightEditorKeyDown;
            rightTextBox.Leave += OnRightTextLeave;

            // rightTitleBox
            rightTitleBox.Dock = DockStyle.Top;
            rightTitleBox.Font = new Font(StringTable.Get(1693648679), 11.25f);
            rightTitleBox.Location = new Point(0, 0);
            rightTitleBox.Name = StringTable.Get(1693652214);
            rightTitleBox.Size = new Size(412, 25);
            rightTitleBox.TabIndex = 0;
            rightTitleBox.Text = StringTable.Get(1693656256);
            toolTipHelper.SetToolTip(rightTitleBox, StringTable.Get(1693652166));

            // hintLabel
            hintLabel.AutoSize = true;
            hintLabel.BackColor = Color.LemonChiffon;
            hintLabel.Cursor = Cursors.Hand;
            hintLabel.Dock = DockStyle.Bottom;
            hintLabel.Location = new Point(0, 125);
            hintLabel.Name = StringTable.Get(1693659624);
            hintLabel.Size = new Size(90, 13);
            hintLabel.TabIndex = 1;
            hintLabel.Text = StringTable.Get(1693652009);
            hintLabel.Visible = false;
            hintLabel.TextChanged += UpdateHintLabel;
            hintLabel.Click += (sender, e) =>
            {
                if (hintLabel.Tag != null)
                {
                    if (hintLabel.Tag is Form)
                    {
                        (hintLabel.Tag as Form).StartPosition = FormStartPosition.CenterParent;
                        (hintLabel.Tag as Form).ShowDialog(this);
                    }
                    else if (hintLabel.Tag is string)
                    {
                        IOUtils.OpenWithShell(hintLabel.Tag as string);
                    }
                }
                hintLabel.Visible = false;
                hintLabel.Text = null;
            };

            // resultCountLabel
            resultCountLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            resultCountLabel.BackColor = Color.LemonChiffon;
            resultCountLabel.Cursor = Cursors.Hand;
            resultCountLabel.Location = new Point(732, 112);
            resultCountLabel.Name = StringTable.Get(1693651969);
            resultCountLabel.Size = new Size(75, 13);
            resultCountLabel.TabIndex = 3;
            resultCountLabel.TextAlign = ContentAlignment.BottomRight;
            resultCountLabel.Visible = false;
            resultCountLabel.TextChanged += PositionResultsLabel;
            resultCountLabel.Click += OnHideLabelClick;

            // resultTextBox
            resultTextBox.Dock = DockStyle.Fill;
            resultTextBox.Font = new Font(StringTable.Get(1693648679), 11.25f);
            resultTextBox.Location = new Point(0, 39);
            resultTextBox.MaxLength = 2147483646;
            resultTextBox.Multiline = true;
            resultTextBox.Name = StringTable.Get(1693651988);
            resultTextBox.ScrollBars = ScrollBars.Vertical;
            resultTextBox.Size = new Size(829, 99);
            resultTextBox.TabIndex = 0;
            toolTipHelper.SetToolTip(resultTextBox, StringTable.Get(1693661268));
            resultTextBox.KeyDown += OnResultsKeyDown;

            // secondaryToolStrip
            secondaryToolStrip.AutoSize = false;
            secondaryToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            secondaryToolStrip.ImageScalingSize = new Size(32, 32);
            secondaryToolStrip.Items.AddRange(new ToolStripItem[] { resultFontButton, rightCopyButton, resultCopyButton, clearButton, leftCopyButton, runAllButton, toolbarSeparator2, helpButton, lockButton, comparisonButton, moreMenuSeparator1 });
            secondaryToolStrip.Location = new Point(0, 0);
            secondaryToolStrip.Name = StringTable.Get(1693651999);
            secondaryToolStrip.Padding = new Padding(2, 0, 2, 0);
            secondaryToolStrip.Size = new Size(829, 39);
            secondaryToolStrip.TabIndex = 3;
            secondaryToolStrip.Text = StringTable.Get(1693652074);

            resultFontButton.Alignment = ToolStripItemAlignment.Right;
            resultFontButton.BackColor = Color.DeepPink;
            resultFontButton.Font = new Font(StringTable.Get(1693659882), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            resultFontButton.ForeColor = Color.GhostWhite;
            resultFontButton.Image = (Image)resources.GetObject(StringTable.Get(1693652091));
            resultFontButton.ImageScaling = ToolStripItemImageScaling.None;
            resultFontButton.ImageTransparentColor = Color.DeepPink;
            resultFontButton.Name = StringTable.Get(1693653926);
            resultFontButton.Size = new Size(54, 36);
            resultFontButton.Text = StringTable.Get(1693659848);
            resultFontButton.ToolTipText = StringTable.Get(1693653947);
            resultFontButton.Click += OnWebsiteButtonClick;

            rightCopyButton.Image = (Image)resources.GetObject(StringTable.Get(1693653993));
            rightCopyButton.ImageTransparentColor = Color.Magenta;
            rightCopyButton.Name = StringTable.Get(1693653964);
            rightCopyButton.Size = new Size(91, 36);
            rightCopyButton.Text = StringTable.Get(1693653977);
            rightCopyButton.ToolTipText = StringTable.Get(1693653801);
            rightCopyButton.Click += (sender, e) =>
            {
                ApplyComparisonType();
                ApplyMatchTransform();
            };

            resultCopyButton.Image = (Image)resources.GetObject(StringTable.Get(1693653880));
            resultCopyButton.ImageTransparentColor = Color.Magenta;
            resultCopyButton.Name = StringTable.Get(1693653855);
            resultCopyButton.Size = new Size(105, 36);
            resultCopyButton.Text = StringTable.Get(1693659961);
            resultCopyButton.ToolTipText = StringTable.Get(1693653680);
            resultCopyButton.Click += (sender, e) =>
            {
                ApplyComparisonType();
                ApplyJoinTransform();
            };

            clearButton.Image = (Image)resources.GetObject(StringTable.Get(1693653735));
            clearButton.ImageTransparentColor = Color.Magenta;
            clearButton.Name = StringTable.Get(1693653755);
            clearButton.Size = new Size(99, 36);
            clearButton.Text = StringTable.Get(1693653713);
            clearButton.ToolTipText = StringTable.Get(1693653538);
            clearButton.Click += (sender, e) =>
            {
                ApplyComparisonType();
                ApplyMatchReversedTransform();
            };

            leftCopyButton.Image = (Image)resources.GetObject(StringTable.Get(1693653617));
            leftCopyButton.ImageTransparentColor = Color.Magenta;
            leftCopyButton.Name = StringTable.Get(1693653577);
            leftCopyButton.Size = new Size(75, 36);
            leftCopyButton.Text = StringTable.Get(1693658386);
            leftCopyButton.ToolTipText = StringTable.Get(1693653595);
            leftCopyButton.Click += OnUnionClick;

            runAllButton.Image = (Image)resources.GetObject(StringTable.Get(1693653406));
            runAllButton.ImageTransparentColor = Color.Magenta;
            runAllButton.Name = StringTable.Get(1693653492);
            runAllButton.Size = new Size(66, 36);
            runAllButton.Text = StringTable.Get(1693658613);
            runAllButton.ToolTipText = StringTable.Get(1693653444);
            runAllButton.Click += OnSymmetricDiffClick;

            toolbarSeparator2.Name = StringTable.Get(1693653299);
            toolbarSeparator2.Size = new Size(6, 39);

            helpButton.Image = ImageResources.GetBitmap11();
            helpButton.ImageScaling = ToolStripItemImageScaling.None;
            helpButton.ImageTransparentColor = Color.Magenta;
            helpButton.Name = StringTable.Get(1693653269);
            helpButton.Size = new Size(76, 36);
            helpButton.Text = StringTable.Get(1693653350);
            helpButton.ToolTipText = StringTable.Get(1693653365);
            helpButton.Click += (sender, e) => SwapEditors();

            lockButton.Alignment = ToolStripItemAlignment.Right;
            lockButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            lockButton.Image = (Image)resources.GetObject(StringTable.Get(1693653174));
            lockButton.ImageTransparentColor = Color.Magenta;
            lockButton.Name = StringTable.Get(1693653142);
            lockButton.Size = new Size(36, 36);
            lockButton.Text = StringTable.Get(1693652975);
            lockButton.Click += (sender, e) => OnHelpContentsClick();

            comparisonButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            comparisonButton.DropDownItems.AddRange(new ToolStripItem[] { moreMenuItem1, moreMenuItem5, moreMenuItem9, moreMenuItem13, moreMenuItem14, moreMenuItem29 });
            comparisonButton.Image = (Image)resources.GetObject(StringTable.Get(1693653224));
            comparisonButton.ImageTransparentColor = Color.Magenta;
            comparisonButton.Name = StringTable.Get(1693653210);
            comparisonButton.Size = new Size(85, 36);
            comparisonButton.Text = StringTable.Get(1693653006);
            comparisonButton.ToolTipText = StringTable.Get(1693653023);
            comparisonButton.Click += OnComparisonButtonClick;
            comparisonButton.MouseEnter += (sender, e) =>
            {
                if (comparisonMenuOutdated) RebuildComparisonMenu();
            };

            moreMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { moreMenuItem2, moreMenuItem3, moreMenuItem4 });
            moreMenuItem1.Name = StringTable.Get(1693653114);
            moreMenuItem1.Size = new Size(198, 22);
            moreMenuItem1.Text = StringTable.Get(1693654949);

            moreMenuItem2.Name = StringTable.Get(1693654963);
            moreMenuItem2.Size = new Size(154, 22);
            moreMenuItem2.Text = StringTable.Get(1693654936);

            moreMenuItem3.Name = StringTable.Get(1693655028);
            moreMenuItem3.Size = new Size(154, 22);
            moreMenuItem3.Text = StringTable.Get(1693654993);

            moreMenuItem4.Name = StringTable.Get(1693654829);
            moreMenuItem4.Size = new Size(154, 22);
            moreMenuItem4.Text = StringTable.Get(1693654794);

            moreMenuItem5.DropDownItems.AddRange(new ToolStripItem[] { moreMenuItem6, moreMenuItem7, moreMenuItem8 });
            moreMenuItem5.Name = StringTable.Get(1693654886);
            moreMenuItem5.Size = new Size(198, 22);
            moreMenuItem5.Text = StringTable.Get(1693654849);

            moreMenuItem6.Name = StringTable.Get(1693654879);
            moreMenuItem6.Size = new Size(154, 22);
            moreMenuItem6.Text = StringTable.Get(1693654936);

            moreMenuItem7.Name = StringTable.Get(1693654660);
            moreMenuItem7.Size = new Size(154, 22);
            moreMenuItem7.Text = StringTable.Get(1693654993);

            moreMenuItem8.Name = StringTable.Get(1693654753);
            moreMenuItem8.Size = new Size(154, 22);
            moreMenuItem8.Text = StringTable.Get(1693654794);

            moreMenuItem9.DropDownItems.AddRange(new ToolStripItem[] { moreMenuItem10, moreMenuItem11, moreMenuItem12 });
            moreMenuItem9.Name = StringTable.Get(1693654734);
            moreMenuItem9.Size = new Size(198, 22);
            moreMenuItem9.Text = StringTable.Get(1693654569);

            moreMenuItem10.Name = StringTable.Get(1693654535);
            moreMenuItem10.Size = new Size(154, 22);
            moreMenuItem10.Text = StringTable.Get(1693654936);

            moreMenuItem11.Name = StringTable.Get(1693654627);
            moreMenuItem11.Size = new Size(154, 22);
            moreMenuItem11.Text = StringTable.Get(1693654993);

            moreMenuItem12.Name = StringTable.Get(1693654607);
            moreMenuItem12.Size = new Size(154, 22);
            moreMenuItem12.Text = StringTable.Get(1693654794);

            moreMenuItem13.Name = StringTable.Get(1693654443);
            moreMenuItem13.Size = new Size(198, 22);
            moreMenuItem13.Text = StringTable.Get(1693654422);

            moreMenuItem14.Name = StringTable.Get(1693654497);
            moreMenuItem14.Size = new Size(198, 22);
            moreMenuItem14.Text = StringTable.Get(1693654466);

            moreMenuItem29.Name = StringTable.Get(1693654494);
            moreMenuItem29.Size = new Size(198, 22);
            moreMenuItem29.Text = StringTable.Get(1693654273);

            moreMenuSeparator1.Name = StringTable.Get(1693654373);
            moreMenuSeparator1.Size = new Size(6, 39);

            // mainToolStrip
            mainToolStrip.Dock = DockStyle.Bottom;
            mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            mainToolStrip.ImageScalingSize = new Size(32, 32);
            mainToolStrip.Items.AddRange(new ToolStripItem[] { recentFilesButton, openButton, openSessionButton, useResultAsLeftButton, useResultAsRightButton, toolbarSeparator1 });
            mainToolStrip.Location = new Point(0, 138);
            mainToolStrip.Name = StringTable.Get(1693654399);
            mainToolStrip.Size = new Size(829, 25);
            mainToolStrip.TabIndex = 2;
            mainToolStrip.Text = StringTable.Get(1693654357);

            recentFilesButton.AutoToolTip = false;
            recentFilesButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            recentFilesButton.DropDownItems.AddRange(new ToolStripItem[] { distinctIncludeCountItem });
            recentFilesButton.ImageScaling = ToolStripItemImageScaling.None;
            recentFilesButton.ImageTransparentColor = Color.Magenta;
            recentFilesButton.Name = StringTable.Get(1693654182);
            recentFilesButton.Size = new Size(63, 22);
            recentFilesButton.Tag = StringTable.Get(1693658315);
            recentFilesButton.Text = StringTable.Get(1693658308);
            recentFilesButton.ButtonClick += OnDistinctResultClick;
            recentFilesButton.MouseEnter += ShowToolbarTooltip;
            recentFilesButton.MouseLeave += HideToolbarTooltip;

            distinctIncludeCountItem.CheckOnClick = true;
            distinctIncludeCountItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            distinctIncludeCountItem.Name = StringTable.Get(1693654195);
            distinctIncludeCountItem.Size = new Size(147, 22);
            distinctIncludeCountItem.Text = StringTable.Get(1693654175);
            distinctIncludeCountItem.Click += (sender, e) => GetSettings().DistinctIncludeCount = distinctIncludeCountItem.Checked;

            openButton.AutoToolTip = false;
            openButton.Image = ImageResources.GetBitmap19();
            openButton.ImageScaling = ToolStripItemImageScaling.None;
            openButton.ImageTransparentColor = Color.Magenta;
            openButton.Name = StringTable.Get(1693654251);
            openButton.Size = new Size(48, 22);
            openButton.Tag = StringTable.Get(1693658251);
            openButton.Text = StringTable.Get(1693658240);
            openButton.Click += OnSortResultClick;
            openButton.MouseEnter += ShowToolbarTooltip;
            openButton.MouseLeave += HideToolbarTooltip;

            openSessionButton.AutoToolTip = false;
            openSessionButton.Image = ImageResources.GetBitmap14();
            openSessionButton.ImageScaling = ToolStripItemImageScaling.None;
            openSessionButton.ImageTransparentColor = Color.Magenta;
            openSessionButton.Name = StringTable.Get(1693654265);
            openSessionButton.Size = new Size(57, 22);
            openSessionButton.Tag = StringTable.Get(1693654217);
            openSessionButton.Text = StringTable.Get(1693658438);
            openSessionButton.Click += OnReverseResultClick;
            openSessionButton.MouseEnter += ShowToolbarTooltip;
            openSessionButton.MouseLeave += HideToolbarTooltip;

            useResultAsLeftButton.AutoToolTip = false;
            useResultAsLeftButton.Image = ImageResources.GetBitmap21();
            useResultAsLeftButton.ImageScaling = ToolStripItemImageScaling.None;
            useResultAsLeftButton.ImageTransparentColor = Color.Magenta;
            useResultAsLeftButton.Name = StringTable.Get(1693654072);
            useResultAsLeftButton.Size = new Size(92, 22);
            useResultAsLeftButton.Tag = StringTable.Get(1693654036);
            useResultAsLeftButton.Text = StringTable.Get(1693654129);
            useResultAsLeftButton.Click += OnUseResultAsLeftClick;
            useResultAsLeftButton.MouseEnter += ShowToolbarTooltip;
            useResultAsLeftButton.MouseLeave += HideToolbarTooltip;

            useResultAsRightButton.AutoToolTip = false;
            useResultAsRightButton.Image = ImageResources.GetBitmap22();
            useResultAsRightButton.ImageScaling = ToolStripItemImageScaling.None;
            useResultAsRightButton.ImageTransparentColor = Color.Magenta;
            useResultAsRightButton.Name = StringTable.Get(1693654092);
            useResultAsRightButton.Size = new Size(100, 22);
            useResultAsRightButton.Tag = StringTable.Get(1693654105);
            useResultAsRightButton.Text = StringTable.Get(1693672327);
            useResultAsRightButton.Click += OnUseResultAsRightClick;
            useResultAsRightButton.MouseEnter += ShowToolbarTooltip;
            useResultAsRightButton.MouseLeave += HideToolbarTooltip;

            toolbarSeparator1.Name = StringTable.Get(1693672339);
            toolbarSeparator1.Size = new Size(6, 25);

            // frmMain
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(829, 339);
            Controls.Add(mainSplitter);
            Controls.Add(menuStrip);
            KeyPreview = true;
            Name = StringTable.Get(1693672437);
            Text = StringTable.Get(1693672443);
            WindowState = FormWindowState.Maximized;
            FormClosed += OnFormClosedSaveSettings;
            Load += OnFormLoad;
            KeyDown += Main_KeyDown;
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            mainSplitter.Panel1.ResumeLayout(false);
            mainSplitter.Panel2.ResumeLayout(false);
            mainSplitter.Panel2.PerformLayout();
            ((ISupportInitialize)mainSplitter).EndInit();
            mainSplitter.ResumeLayout(false);
            resultSplitter.Panel1.ResumeLayout(false);
            resultSplitter.Panel1.PerformLayout();
            resultSplitter.Panel2.ResumeLayout(false);
            resultSplitter.Panel2.PerformLayout();
            ((ISupportInitialize)resultSplitter).EndInit();
            resultSplitter.ResumeLayout(false);
            secondaryToolStrip.ResumeLayout(false);
            secondaryToolStrip.PerformLayout();
            mainToolStrip.ResumeLayout(false);
            mainToolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// This handler only sees keys before the editors because KeyPreview is on.
        /// </summary>
        void Main_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = false;

            if (e.Control && e.KeyCode == Keys.L)
            {
                e.Handled = true;

                // Selecting the button before clicking moves focus off the editors, so any Leave
                // handlers run before the action.
                rightCopyButton.Select();
                rightCopyButton.PerformClick();

                return;
            }

            if (e.Control && e.KeyCode == Keys.R)
            {
                e.Handled = true;

                clearButton.Select();
                clearButton.PerformClick();

                return;
            }

            if (e.Control && e.KeyCode == Keys.I)
            {
                e.Handled = true;

                resultCopyButton.Select();
                resultCopyButton.PerformClick();

                e.SuppressKeyPress = true;

                return;
            }

            if (e.Control && e.KeyCode == Keys.B)
            {
                e.Handled = true;

                leftCopyButton.Select();
                leftCopyButton.PerformClick();

                return;
            }

            if (e.Control && e.KeyCode == Keys.Y)
            {
                e.Handled = true;

                runAllButton.Select();
                runAllButton.PerformClick();

                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                // The cached window may already be disposed, and calling Hide on a disposed form
                // throws.
                if (findDialog != null && !findDialog.IsDisposed)
                {
                    findDialog.Hide();
                    e.Handled = true;
                }
            }
        }
    }
}
