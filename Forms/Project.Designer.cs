namespace iNotepad.Forms
{
    partial class Project
    {
        private System.ComponentModel.IContainer components = null;
        private iNotepad.Project.ProjectView pvProject;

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
            this.pvProject = new iNotepad.Project.ProjectView();
            this.SuspendLayout();
            // 
            // pvProject
            // 
            this.pvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pvProject.Location = new System.Drawing.Point(0, 0);
            this.pvProject.Name = "pvProject";
            this.pvProject.Size = new System.Drawing.Size(292, 272);
            this.pvProject.TabIndex = 0;
            // 
            // Project
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 272);
            this.Controls.Add(this.pvProject);
            this.Name = "Project";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Project_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
