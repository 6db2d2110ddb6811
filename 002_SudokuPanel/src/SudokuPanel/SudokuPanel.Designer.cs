namespace SudokuPanel
{
    partial class SudokuPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SudokuPanel));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonGenerator = new System.Windows.Forms.ToolStripButton();
            this.generatorMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.buttonReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInput = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInputOver = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOption = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonShowCandidates = new System.Windows.Forms.ToolStripButton();
            this.buttonGetTip = new System.Windows.Forms.ToolStripButton();
            this.buttonStepSolver = new System.Windows.Forms.ToolStripButton();
            this.buttonSingleUndo = new System.Windows.Forms.ToolStripButton();
            this.buttonSingleRedo = new System.Windows.Forms.ToolStripButton();
            this.buttonUndoError = new System.Windows.Forms.ToolStripButton();
            this.buttonAutoSolver = new System.Windows.Forms.ToolStripButton();
            this.process1 = new System.Diagnostics.Process();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.staLabelTimer = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBar = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.游戏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新游戏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGenerateRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReset = new System.Windows.Forms.ToolStripMenuItem();
            this.载入游戏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存游戏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemInput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInputOver = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制题目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopyOriPuzzle = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制解题过程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.选项ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemGetTip = new System.Windows.Forms.ToolStripMenuItem();
            this.单步解题ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.解出答案ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemScoreList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemUndoSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRedoSingle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUndoError = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVisitProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDownloadHandBook = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHandBook = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemVisitVellarelBlog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSudokuFansOrg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSudokuChina = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOUBK = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuChenCen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemWhatIsSudoku = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSudoPedia = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkGoogleCode = new System.Windows.Forms.LinkLabel();
            this.重新开始ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPop = new System.Windows.Forms.TabControl();
            this.tabSetCandidate = new System.Windows.Forms.TabPage();
            this.tabSetNumber = new System.Windows.Forms.TabPage();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timerGameWatch = new System.Windows.Forms.Timer(this.components);
            this.lblMenuTimer = new System.Windows.Forms.Label();
            this.lblMenuInfo = new System.Windows.Forms.Label();
            this.timerStatistics = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tabPop.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonGenerator,
            this.generatorMenu,
            this.buttonReset,
            this.toolStripButtonInput,
            this.toolStripButtonInputOver,
            this.toolStripButtonSave,
            this.toolStripButtonLoad,
            this.toolStripButtonCopy,
            this.toolStripButtonPaste,
            this.toolStripButtonOption,
            this.toolStripButtonShowCandidates,
            this.buttonGetTip,
            this.buttonStepSolver,
            this.buttonSingleUndo,
            this.buttonSingleRedo,
            this.buttonUndoError,
            this.buttonAutoSolver});
            this.toolStrip1.Location = new System.Drawing.Point(0, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(640, 31);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "工具栏";
            // 
            // buttonGenerator
            // 
            this.buttonGenerator.Image = ((System.Drawing.Image)(resources.GetObject("buttonGenerator.Image")));
            this.buttonGenerator.Name = "buttonGenerator";
            this.buttonGenerator.Size = new System.Drawing.Size(28, 28);
            this.buttonGenerator.Click += new System.EventHandler(this.buttonGenerator_Click);
            // 
            // generatorMenu
            // 
            this.generatorMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.generatorMenu.Image = ((System.Drawing.Image)(resources.GetObject("generatorMenu.Image")));
            this.generatorMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.generatorMenu.Name = "generatorMenu";
            this.generatorMenu.Size = new System.Drawing.Size(13, 28);
            this.generatorMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.generatorMenu_DropDownItemClicked);
            // 
            // buttonReset
            // 
            this.buttonReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonReset.Image = ((System.Drawing.Image)(resources.GetObject("buttonReset.Image")));
            this.buttonReset.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(28, 28);
            this.buttonReset.Text = "重新开始";
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // toolStripButtonInput
            // 
            this.toolStripButtonInput.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInput.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInput.Image")));
            this.toolStripButtonInput.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonInput.Name = "toolStripButtonInput";
            this.toolStripButtonInput.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonInput.Text = "手动输入游戏";
            this.toolStripButtonInput.Visible = false;
            this.toolStripButtonInput.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // toolStripButtonInputOver
            // 
            this.toolStripButtonInputOver.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInputOver.Enabled = false;
            this.toolStripButtonInputOver.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonInputOver.Image")));
            this.toolStripButtonInputOver.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonInputOver.Name = "toolStripButtonInputOver";
            this.toolStripButtonInputOver.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonInputOver.Text = "结束手动输入游戏";
            this.toolStripButtonInputOver.Visible = false;
            this.toolStripButtonInputOver.Click += new System.EventHandler(this.buttonInputOver_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSave.Image")));
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonSave.Text = "保存游戏";
            this.toolStripButtonSave.Visible = false;
            this.toolStripButtonSave.Click += new System.EventHandler(this.buttonSavePuzzle_Click);
            // 
            // toolStripButtonLoad
            // 
            this.toolStripButtonLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoad.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLoad.Image")));
            this.toolStripButtonLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoad.Name = "toolStripButtonLoad";
            this.toolStripButtonLoad.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonLoad.Text = "载入游戏";
            this.toolStripButtonLoad.Visible = false;
            this.toolStripButtonLoad.Click += new System.EventHandler(this.buttonLoadPuzzle_Click);
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCopy.Image")));
            this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonCopy.Text = "复制题目";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // toolStripButtonPaste
            // 
            this.toolStripButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPaste.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPaste.Image")));
            this.toolStripButtonPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPaste.Name = "toolStripButtonPaste";
            this.toolStripButtonPaste.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonPaste.Text = "粘贴题目";
            this.toolStripButtonPaste.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // toolStripButtonOption
            // 
            this.toolStripButtonOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOption.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOption.Image")));
            this.toolStripButtonOption.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonOption.Name = "toolStripButtonOption";
            this.toolStripButtonOption.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonOption.Text = "选项";
            this.toolStripButtonOption.Visible = false;
            this.toolStripButtonOption.Click += new System.EventHandler(this.buttonOption);
            // 
            // toolStripButtonShowCandidates
            // 
            this.toolStripButtonShowCandidates.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonShowCandidates.Image")));
            this.toolStripButtonShowCandidates.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonShowCandidates.Name = "toolStripButtonShowCandidates";
            this.toolStripButtonShowCandidates.Size = new System.Drawing.Size(72, 28);
            this.toolStripButtonShowCandidates.Text = "候选数";
            this.toolStripButtonShowCandidates.ToolTipText = "显示候选数";
            this.toolStripButtonShowCandidates.Click += new System.EventHandler(this.buttonShowCandidates_Click);
            // 
            // buttonGetTip
            // 
            this.buttonGetTip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonGetTip.Image = ((System.Drawing.Image)(resources.GetObject("buttonGetTip.Image")));
            this.buttonGetTip.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.buttonGetTip.Name = "buttonGetTip";
            this.buttonGetTip.Size = new System.Drawing.Size(28, 28);
            this.buttonGetTip.Text = "提示";
            this.buttonGetTip.Click += new System.EventHandler(this.buttonGetTip_Click);
            // 
            // buttonStepSolver
            // 
            this.buttonStepSolver.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonStepSolver.Image = ((System.Drawing.Image)(resources.GetObject("buttonStepSolver.Image")));
            this.buttonStepSolver.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.buttonStepSolver.Name = "buttonStepSolver";
            this.buttonStepSolver.Size = new System.Drawing.Size(28, 28);
            this.buttonStepSolver.Text = "单步解题";
            this.buttonStepSolver.ToolTipText = "单步";
            this.buttonStepSolver.Visible = false;
            this.buttonStepSolver.Click += new System.EventHandler(this.buttonStepSolver_Click);
            // 
            // buttonSingleUndo
            // 
            this.buttonSingleUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSingleUndo.Image = ((System.Drawing.Image)(resources.GetObject("buttonSingleUndo.Image")));
            this.buttonSingleUndo.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.buttonSingleUndo.Name = "buttonSingleUndo";
            this.buttonSingleUndo.Size = new System.Drawing.Size(28, 28);
            this.buttonSingleUndo.Text = "撤销";
            this.buttonSingleUndo.Click += new System.EventHandler(this.buttonSingleUndo_Click);
            // 
            // buttonSingleRedo
            // 
            this.buttonSingleRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSingleRedo.Image = ((System.Drawing.Image)(resources.GetObject("buttonSingleRedo.Image")));
            this.buttonSingleRedo.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.buttonSingleRedo.Name = "buttonSingleRedo";
            this.buttonSingleRedo.Size = new System.Drawing.Size(28, 28);
            this.buttonSingleRedo.Text = "重复";
            this.buttonSingleRedo.Click += new System.EventHandler(this.buttonSingleRedo_Click);
            // 
            // buttonUndoError
            // 
            this.buttonUndoError.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonUndoError.Image = ((System.Drawing.Image)(resources.GetObject("buttonUndoError.Image")));
            this.buttonUndoError.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.buttonUndoError.Name = "buttonUndoError";
            this.buttonUndoError.Size = new System.Drawing.Size(28, 28);
            this.buttonUndoError.Text = "撤销错误";
            this.buttonUndoError.Click += new System.EventHandler(this.buttonUndoError_Click);
            // 
            // buttonAutoSolver
            // 
            this.buttonAutoSolver.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAutoSolver.Image = ((System.Drawing.Image)(resources.GetObject("buttonAutoSolver.Image")));
            this.buttonAutoSolver.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAutoSolver.Name = "buttonAutoSolver";
            this.buttonAutoSolver.Size = new System.Drawing.Size(28, 28);
            this.buttonAutoSolver.Text = "显示结果";
            this.buttonAutoSolver.Click += new System.EventHandler(this.buttonAutoSolver_Click);
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.staLabelTimer,
            this.statusBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 320);
            this.statusStrip1.MinimumSize = new System.Drawing.Size(0, 24);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(640, 24);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // staLabelTimer
            // 
            this.staLabelTimer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.staLabelTimer.Name = "staLabelTimer";
            this.staLabelTimer.Size = new System.Drawing.Size(67, 19);
            this.staLabelTimer.Text = "00:00:00";
            // 
            // statusBar
            // 
            this.statusBar.AutoToolTip = true;
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(0, 19);
            this.statusBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusBar.TextChanged += new System.EventHandler(this.statusBar_TextChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.游戏ToolStripMenuItem,
            this.编辑ToolStripMenuItem,
            this.操作ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(640, 25);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 游戏ToolStripMenuItem
            // 
            this.游戏ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新游戏ToolStripMenuItem,
            this.toolStripMenuItemGenerateRandom,
            this.toolStripMenuItemReset,
            this.载入游戏ToolStripMenuItem,
            this.保存游戏ToolStripMenuItem,
            this.toolStripSeparator4,
            this.toolStripMenuItemInput,
            this.toolStripMenuItemInputOver,
            this.toolStripSeparator1,
            this.退出ToolStripMenuItem});
            this.游戏ToolStripMenuItem.Name = "游戏ToolStripMenuItem";
            this.游戏ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.游戏ToolStripMenuItem.Text = "游戏";
            // 
            // 新游戏ToolStripMenuItem
            // 
            this.新游戏ToolStripMenuItem.Name = "新游戏ToolStripMenuItem";
            this.新游戏ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.新游戏ToolStripMenuItem.Text = "新游戏";
            this.新游戏ToolStripMenuItem.Click += new System.EventHandler(this.buttonGenerator_Click);
            // 
            // toolStripMenuItemGenerateRandom
            // 
            this.toolStripMenuItemGenerateRandom.Name = "toolStripMenuItemGenerateRandom";
            this.toolStripMenuItemGenerateRandom.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemGenerateRandom.Text = "新随机游戏";
            this.toolStripMenuItemGenerateRandom.Click += new System.EventHandler(this.toolStripMenuItemGenerateRandom_Click);
            // 
            // toolStripMenuItemReset
            // 
            this.toolStripMenuItemReset.Name = "toolStripMenuItemReset";
            this.toolStripMenuItemReset.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemReset.Text = "重新开始";
            this.toolStripMenuItemReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // 载入游戏ToolStripMenuItem
            // 
            this.载入游戏ToolStripMenuItem.Name = "载入游戏ToolStripMenuItem";
            this.载入游戏ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.载入游戏ToolStripMenuItem.Text = "载入游戏";
            this.载入游戏ToolStripMenuItem.Click += new System.EventHandler(this.buttonLoadPuzzle_Click);
            // 
            // 保存游戏ToolStripMenuItem
            // 
            this.保存游戏ToolStripMenuItem.Name = "保存游戏ToolStripMenuItem";
            this.保存游戏ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.保存游戏ToolStripMenuItem.Text = "保存游戏";
            this.保存游戏ToolStripMenuItem.Click += new System.EventHandler(this.buttonSavePuzzle_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(145, 6);
            // 
            // toolStripMenuItemInput
            // 
            this.toolStripMenuItemInput.Name = "toolStripMenuItemInput";
            this.toolStripMenuItemInput.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemInput.Text = "手动输入游戏";
            this.toolStripMenuItemInput.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // toolStripMenuItemInputOver
            // 
            this.toolStripMenuItemInputOver.Enabled = false;
            this.toolStripMenuItemInputOver.Name = "toolStripMenuItemInputOver";
            this.toolStripMenuItemInputOver.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemInputOver.Text = "结束手动输入";
            this.toolStripMenuItemInputOver.Click += new System.EventHandler(this.buttonInputOver_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.buttonExit);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制题目ToolStripMenuItem,
            this.toolStripMenuItemCopyOriPuzzle,
            this.粘贴ToolStripMenuItem,
            this.复制解题过程ToolStripMenuItem,
            this.toolStripSeparator2,
            this.选项ToolStripMenuItem});
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.编辑ToolStripMenuItem.Text = "编辑";
            this.编辑ToolStripMenuItem.DropDownOpening += new System.EventHandler(this.menuItemOperationOpening);
            // 
            // 复制题目ToolStripMenuItem
            // 
            this.复制题目ToolStripMenuItem.Name = "复制题目ToolStripMenuItem";
            this.复制题目ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.复制题目ToolStripMenuItem.Text = "复制当前局面";
            this.复制题目ToolStripMenuItem.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // toolStripMenuItemCopyOriPuzzle
            // 
            this.toolStripMenuItemCopyOriPuzzle.Name = "toolStripMenuItemCopyOriPuzzle";
            this.toolStripMenuItemCopyOriPuzzle.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemCopyOriPuzzle.Text = "复制初始局面";
            this.toolStripMenuItemCopyOriPuzzle.Click += new System.EventHandler(this.toolStripMenuItemCopyOriPuzzle_Click);
            // 
            // 粘贴ToolStripMenuItem
            // 
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.粘贴ToolStripMenuItem.Text = "粘贴题目";
            this.粘贴ToolStripMenuItem.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // 复制解题过程ToolStripMenuItem
            // 
            this.复制解题过程ToolStripMenuItem.Name = "复制解题过程ToolStripMenuItem";
            this.复制解题过程ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.复制解题过程ToolStripMenuItem.Text = "复制解题过程";
            this.复制解题过程ToolStripMenuItem.Click += new System.EventHandler(this.buttonCopySteps_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(145, 6);
            // 
            // 选项ToolStripMenuItem
            // 
            this.选项ToolStripMenuItem.Name = "选项ToolStripMenuItem";
            this.选项ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.选项ToolStripMenuItem.Text = "选项";
            this.选项ToolStripMenuItem.Click += new System.EventHandler(this.buttonOption);
            // 
            // 操作ToolStripMenuItem
            // 
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemGetTip,
            this.单步解题ToolStripMenuItem,
            this.解出答案ToolStripMenuItem,
            this.toolStripMenuItemScoreList,
            this.toolStripSeparator3,
            this.toolStripMenuItemUndoSingle,
            this.toolStripMenuItemRedoSingle,
            this.toolStripMenuItemUndoError});
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            this.操作ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.操作ToolStripMenuItem.Text = "操作";
            // 
            // toolStripMenuItemGetTip
            // 
            this.toolStripMenuItemGetTip.Name = "toolStripMenuItemGetTip";
            this.toolStripMenuItemGetTip.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemGetTip.Text = "提示";
            this.toolStripMenuItemGetTip.Click += new System.EventHandler(this.buttonGetTip_Click);
            // 
            // 单步解题ToolStripMenuItem
            // 
            this.单步解题ToolStripMenuItem.Name = "单步解题ToolStripMenuItem";
            this.单步解题ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.单步解题ToolStripMenuItem.Text = "单步解题";
            this.单步解题ToolStripMenuItem.Click += new System.EventHandler(this.buttonStepSolver_Click);
            // 
            // 解出答案ToolStripMenuItem
            // 
            this.解出答案ToolStripMenuItem.Name = "解出答案ToolStripMenuItem";
            this.解出答案ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.解出答案ToolStripMenuItem.Text = "解出答案";
            this.解出答案ToolStripMenuItem.Click += new System.EventHandler(this.buttonAutoSolver_Click);
            // 
            // toolStripMenuItemScoreList
            // 
            this.toolStripMenuItemScoreList.Name = "toolStripMenuItemScoreList";
            this.toolStripMenuItemScoreList.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemScoreList.Text = "查看游戏记录";
            this.toolStripMenuItemScoreList.Click += new System.EventHandler(this.toolStripMenuItemScoreList_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // toolStripMenuItemUndoSingle
            // 
            this.toolStripMenuItemUndoSingle.Name = "toolStripMenuItemUndoSingle";
            this.toolStripMenuItemUndoSingle.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemUndoSingle.Text = "撤销上一步";
            this.toolStripMenuItemUndoSingle.Click += new System.EventHandler(this.buttonSingleUndo_Click);
            // 
            // toolStripMenuItemRedoSingle
            // 
            this.toolStripMenuItemRedoSingle.Name = "toolStripMenuItemRedoSingle";
            this.toolStripMenuItemRedoSingle.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemRedoSingle.Text = "重复下一步";
            this.toolStripMenuItemRedoSingle.Click += new System.EventHandler(this.buttonSingleRedo_Click);
            // 
            // toolStripMenuItemUndoError
            // 
            this.toolStripMenuItemUndoError.Name = "toolStripMenuItemUndoError";
            this.toolStripMenuItemUndoError.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemUndoError.Text = "撤销所有错误";
            this.toolStripMenuItemUndoError.Click += new System.EventHandler(this.buttonUndoError_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemVisitProject,
            this.toolStripMenuItemDownloadHandBook,
            this.toolStripMenuItemHandBook,
            this.toolStripMenuItemCheckUpdate,
            this.toolStripSeparator5,
            this.toolStripMenuItem1,
            this.toolStripSeparator6,
            this.关于ToolStripMenuItem});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.帮助ToolStripMenuItem.Text = "帮助";
            // 
            // toolStripMenuItemVisitProject
            // 
            this.toolStripMenuItemVisitProject.Name = "toolStripMenuItemVisitProject";
            this.toolStripMenuItemVisitProject.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuItemVisitProject.Text = "访问GalraNo开源项目";
            this.toolStripMenuItemVisitProject.Click += new System.EventHandler(this.toolStripMenuItemVisitProject_Click);
            // 
            // toolStripMenuItemDownloadHandBook
            // 
            this.toolStripMenuItemDownloadHandBook.Name = "toolStripMenuItemDownloadHandBook";
            this.toolStripMenuItemDownloadHandBook.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuItemDownloadHandBook.Text = "下载GalraNo帮助手册";
            this.toolStripMenuItemDownloadHandBook.Click += new System.EventHandler(this.toolStripMenuItemDownloadHandBook_Click);
            // 
            // toolStripMenuItemHandBook
            // 
            this.toolStripMenuItemHandBook.Name = "toolStripMenuItemHandBook";
            this.toolStripMenuItemHandBook.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuItemHandBook.Text = "访问GalraNo在线帮助手册";
            this.toolStripMenuItemHandBook.Click += new System.EventHandler(this.toolStripMenuItemHandBook_Click);
            // 
            // toolStripMenuItemCheckUpdate
            // 
            this.toolStripMenuItemCheckUpdate.Name = "toolStripMenuItemCheckUpdate";
            this.toolStripMenuItemCheckUpdate.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuItemCheckUpdate.Text = "检查GalraNo更新";
            this.toolStripMenuItemCheckUpdate.Click += new System.EventHandler(this.toolStripMenuItemCheckUpdate_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(227, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemVisitVellarelBlog,
            this.toolStripMenuChenCen,
            this.toolStripSeparator7,
            this.toolStripMenuItemSudokuFansOrg,
            this.toolStripMenuItemSudokuChina,
            this.toolStripMenuItemOUBK,
            this.toolStripSeparator8,
            this.toolStripMenuItemWhatIsSudoku,
            this.toolStripMenuItemSudoPedia});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuItem1.Text = "其他数独网站";
            // 
            // menuItemVisitVellarelBlog
            // 
            this.menuItemVisitVellarelBlog.Name = "menuItemVisitVellarelBlog";
            this.menuItemVisitVellarelBlog.Size = new System.Drawing.Size(208, 22);
            this.menuItemVisitVellarelBlog.Text = "vellarel的博客";
            this.menuItemVisitVellarelBlog.Click += new System.EventHandler(this.menuItemVisitVellarelBlog_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(205, 6);
            // 
            // toolStripMenuItemSudokuFansOrg
            // 
            this.toolStripMenuItemSudokuFansOrg.Name = "toolStripMenuItemSudokuFansOrg";
            this.toolStripMenuItemSudokuFansOrg.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemSudokuFansOrg.Text = "独◎数之道";
            this.toolStripMenuItemSudokuFansOrg.Click += new System.EventHandler(this.toolStripMenuItemSudokuFansOrg_Click);
            // 
            // toolStripMenuItemSudokuChina
            // 
            this.toolStripMenuItemSudokuChina.Name = "toolStripMenuItemSudokuChina";
            this.toolStripMenuItemSudokuChina.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemSudokuChina.Text = "数独联盟";
            this.toolStripMenuItemSudokuChina.Click += new System.EventHandler(this.toolStripMenuItemSudokuChina_Click);
            // 
            // toolStripMenuItemOUBK
            // 
            this.toolStripMenuItemOUBK.Name = "toolStripMenuItemOUBK";
            this.toolStripMenuItemOUBK.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemOUBK.Text = "欧泊颗";
            this.toolStripMenuItemOUBK.Click += new System.EventHandler(this.toolStripMenuItemOUBK_Click);
            // 
            // toolStripMenuChenCen
            // 
            this.toolStripMenuChenCen.Name = "toolStripMenuChenCen";
            this.toolStripMenuChenCen.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuChenCen.Text = "数独冠军陈岑博客";
            this.toolStripMenuChenCen.Click += new System.EventHandler(this.toolStripMenuChenCen_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(205, 6);
            // 
            // toolStripMenuItemWhatIsSudoku
            // 
            this.toolStripMenuItemWhatIsSudoku.Name = "toolStripMenuItemWhatIsSudoku";
            this.toolStripMenuItemWhatIsSudoku.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemWhatIsSudoku.Text = "数独(Sudoku)介绍(英文)";
            this.toolStripMenuItemWhatIsSudoku.Click += new System.EventHandler(this.toolStripMenuItemWhatIsSudoku_Click);
            // 
            // toolStripMenuItemSudoPedia
            // 
            this.toolStripMenuItemSudoPedia.Name = "toolStripMenuItemSudoPedia";
            this.toolStripMenuItemSudoPedia.Size = new System.Drawing.Size(208, 22);
            this.toolStripMenuItemSudoPedia.Text = "数独解题技巧(英文)";
            this.toolStripMenuItemSudoPedia.Click += new System.EventHandler(this.toolStripMenuItemSudoPedia_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(227, 6);
            // 
            // 关于ToolStripMenuItem
            // 
            this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            this.关于ToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.关于ToolStripMenuItem.Text = "关于GalraNo";
            this.关于ToolStripMenuItem.Click += new System.EventHandler(this.buttonAboutLink);
            // 
            // linkGoogleCode
            // 
            this.linkGoogleCode.AutoSize = true;
            this.linkGoogleCode.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkGoogleCode.Location = new System.Drawing.Point(611, 56);
            this.linkGoogleCode.Name = "linkGoogleCode";
            this.linkGoogleCode.Size = new System.Drawing.Size(29, 12);
            this.linkGoogleCode.TabIndex = 3;
            this.linkGoogleCode.TabStop = true;
            this.linkGoogleCode.Text = "源码";
            this.linkGoogleCode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkGoogleCode_LinkClicked);
            // 
            // 重新开始ToolStripMenuItem
            // 
            this.重新开始ToolStripMenuItem.Name = "重新开始ToolStripMenuItem";
            this.重新开始ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.重新开始ToolStripMenuItem.Text = "重新开始";
            // 
            // tabPop
            // 
            this.tabPop.Controls.Add(this.tabSetCandidate);
            this.tabPop.Controls.Add(this.tabSetNumber);
            this.tabPop.Location = new System.Drawing.Point(494, 205);
            this.tabPop.Name = "tabPop";
            this.tabPop.SelectedIndex = 0;
            this.tabPop.Size = new System.Drawing.Size(101, 92);
            this.tabPop.TabIndex = 4;
            this.tabPop.Visible = false;
            // 
            // tabSetCandidate
            // 
            this.tabSetCandidate.Location = new System.Drawing.Point(4, 22);
            this.tabSetCandidate.Name = "tabSetCandidate";
            this.tabSetCandidate.Padding = new System.Windows.Forms.Padding(3);
            this.tabSetCandidate.Size = new System.Drawing.Size(93, 66);
            this.tabSetCandidate.TabIndex = 1;
            this.tabSetCandidate.Text = "候选";
            this.tabSetCandidate.UseVisualStyleBackColor = true;
            this.tabSetCandidate.Click += new System.EventHandler(this.tabPop_Click);
            // 
            // tabSetNumber
            // 
            this.tabSetNumber.Location = new System.Drawing.Point(4, 22);
            this.tabSetNumber.Name = "tabSetNumber";
            this.tabSetNumber.Padding = new System.Windows.Forms.Padding(3);
            this.tabSetNumber.Size = new System.Drawing.Size(93, 66);
            this.tabSetNumber.TabIndex = 0;
            this.tabSetNumber.Text = "填数";
            this.tabSetNumber.UseVisualStyleBackColor = true;
            this.tabSetNumber.Click += new System.EventHandler(this.tabPop_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 2000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timerGameWatch
            // 
            this.timerGameWatch.Interval = 500;
            this.timerGameWatch.Tick += new System.EventHandler(this.timerGameWatch_Tick);
            // 
            // lblMenuTimer
            // 
            this.lblMenuTimer.AutoSize = true;
            this.lblMenuTimer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMenuTimer.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMenuTimer.Location = new System.Drawing.Point(190, 5);
            this.lblMenuTimer.Margin = new System.Windows.Forms.Padding(3, 0, 2, 0);
            this.lblMenuTimer.Name = "lblMenuTimer";
            this.lblMenuTimer.Size = new System.Drawing.Size(65, 16);
            this.lblMenuTimer.TabIndex = 5;
            this.lblMenuTimer.Text = "00:00:00";
            // 
            // lblMenuInfo
            // 
            this.lblMenuInfo.AutoEllipsis = true;
            this.lblMenuInfo.AutoSize = true;
            this.lblMenuInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMenuInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMenuInfo.Location = new System.Drawing.Point(258, 5);
            this.lblMenuInfo.Name = "lblMenuInfo";
            this.lblMenuInfo.Size = new System.Drawing.Size(65, 16);
            this.lblMenuInfo.TabIndex = 6;
            this.lblMenuInfo.Text = "        ";
            // 
            // timerStatistics
            // 
            this.timerStatistics.Interval = 1000;
            this.timerStatistics.Tick += new System.EventHandler(this.timerStatistics_Tick);
            // 
            // SudokuPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 344);
            this.Controls.Add(this.lblMenuInfo);
            this.Controls.Add(this.lblMenuTimer);
            this.Controls.Add(this.tabPop);
            this.Controls.Add(this.linkGoogleCode);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "SudokuPanel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GalraNo";
            this.SizeChanged += new System.EventHandler(this.SudokuPanel_SizeChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SudokuPanel_FormClosed);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.doKeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.doKeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabPop.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Diagnostics.Process process1;
        private System.Windows.Forms.ToolStripButton buttonAutoSolver;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusBar;
        private System.Windows.Forms.ToolStripButton buttonReset;
        private System.Windows.Forms.ToolStripButton buttonStepSolver;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 游戏ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新游戏ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 载入游戏ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存游戏ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制题目ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton buttonSingleUndo;
        private System.Windows.Forms.ToolStripMenuItem 解出答案ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton buttonGetTip;
        private System.Windows.Forms.ToolStripButton buttonSingleRedo;
        private System.Windows.Forms.LinkLabel linkGoogleCode;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton buttonUndoError;
        private System.Windows.Forms.ToolStripMenuItem 单步解题ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重新开始ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReset;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGetTip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUndoSingle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRedoSingle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUndoError;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 选项ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopy;
        private System.Windows.Forms.ToolStripButton toolStripButtonPaste;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonLoad;
        private System.Windows.Forms.ToolStripButton toolStripButtonInput;
        private System.Windows.Forms.ToolStripButton toolStripButtonInputOver;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInput;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInputOver;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVisitProject;
        private System.Windows.Forms.ToolStripButton buttonGenerator;
        private System.Windows.Forms.ToolStripDropDownButton generatorMenu;
        private System.Windows.Forms.ToolStripButton toolStripButtonShowCandidates;
        private System.Windows.Forms.ToolStripButton toolStripButtonOption;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHandBook;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.TabControl tabPop;
        private System.Windows.Forms.TabPage tabSetNumber;
        private System.Windows.Forms.TabPage tabSetCandidate;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyOriPuzzle;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCheckUpdate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWhatIsSudoku;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSudoPedia;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSudokuFansOrg;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSudokuChina;
        private System.Windows.Forms.ToolStripMenuItem menuItemVisitVellarelBlog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripStatusLabel staLabelTimer;
        private System.Windows.Forms.Timer timerGameWatch;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuChenCen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOUBK;
        private System.Windows.Forms.ToolStripMenuItem 复制解题过程ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemScoreList;
        private System.Windows.Forms.Label lblMenuTimer;
        private System.Windows.Forms.Label lblMenuInfo;
        private System.Windows.Forms.Timer timerStatistics;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGenerateRandom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDownloadHandBook;
    }
}
