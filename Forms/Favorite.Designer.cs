namespace iNotepad.Forms
{
    partial class Favorite
    {
        private System.ComponentModel.IContainer components = null;
        private iNotepad.Favorite.FavoriteView fvFavorite;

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
            this.fvFavorite = new iNotepad.Favorite.FavoriteView();
            this.SuspendLayout();
            // 
            // fvFavorite
            // 
            this.fvFavorite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fvFavorite.Location = new System.Drawing.Point(0, 0);
            this.fvFavorite.Name = "fvFavorite";
            this.fvFavorite.Size = new System.Drawing.Size(292, 272);
            this.fvFavorite.TabIndex = 0;
            // 
            // Favorite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 272);
            this.Controls.Add(this.fvFavorite);
            this.Name = "Favorite";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Favorite_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
