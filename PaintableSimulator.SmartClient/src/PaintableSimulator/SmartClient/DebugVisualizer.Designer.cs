namespace PaintableSimulator.SmartClient
{
    partial class DebugVisualizer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaintableSimulator.SmartClient.DebugVisualizer));
            this.debugHomepageContents = new System.Windows.Forms.TreeView();
            this.homepagesTab = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.mirrorSelector = new System.Windows.Forms.DomainUpDown();
            this.debugMirrorHomepage = new System.Windows.Forms.TreeView();
            this.homepagesTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // debugHomepageContents
            // 
            this.debugHomepageContents.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.debugHomepageContents, "debugHomepageContents");
            this.debugHomepageContents.Name = "debugHomepageContents";
            // 
            // homepagesTab
            // 
            this.homepagesTab.Controls.Add(this.tabPage1);
            this.homepagesTab.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.homepagesTab, "homepagesTab");
            this.homepagesTab.Name = "homepagesTab";
            this.homepagesTab.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.debugHomepageContents);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.debugMirrorHomepage);
            this.tabPage2.Controls.Add(this.mirrorSelector);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // mirrorSelector
            // 
            this.mirrorSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.mirrorSelector, "mirrorSelector");
            this.mirrorSelector.Name = "mirrorSelector";
            this.mirrorSelector.SelectedItemChanged += new System.EventHandler(this.mirrorSelector_SelectedItemChanged);
            // 
            // debugMirrorHomepage
            // 
            this.debugMirrorHomepage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.debugMirrorHomepage, "debugMirrorHomepage");
            this.debugMirrorHomepage.Name = "debugMirrorHomepage";
            // 
            // DebugVisualizer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.homepagesTab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "DebugVisualizer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DebugVisualizer_FormClosing);
            this.homepagesTab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView debugHomepageContents;
        private System.Windows.Forms.TabControl homepagesTab;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TreeView debugMirrorHomepage;
        private System.Windows.Forms.DomainUpDown mirrorSelector;
    }
}
