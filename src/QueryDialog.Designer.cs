#pragma warning disable 1591

partial class QueryDialog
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

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.email = new System.Windows.Forms.TextBox();
        this.serial = new System.Windows.Forms.TextBox();
        this.okBtn = new System.Windows.Forms.Button();
        this.activateBtn = new System.Windows.Forms.Button();
        this.cancelBtn = new System.Windows.Forms.Button();
        this.licenseType = new System.Windows.Forms.ComboBox();
        this.label3 = new System.Windows.Forms.Label();
        this.showmeserial = new System.Windows.Forms.CheckBox();
        this.freeTrial = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(13, 18);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(56, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Your E-Mail:";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(13, 45);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(69, 13);
        this.label2.TabIndex = 2;
        this.label2.Text = "Your S/N Key:";
        // 
        // email
        // 
        this.email.Location = new System.Drawing.Point(88, 15);
        this.email.Name = "email";
        this.email.Size = new System.Drawing.Size(257, 20);
        this.email.TabIndex = 1;
        // 
        // serial
        // 
        this.serial.Location = new System.Drawing.Point(88, 42);
        this.serial.Name = "serial";
        this.serial.Size = new System.Drawing.Size(257, 20);
        this.serial.TabIndex = 3;
        // 
        // okBtn
        // 
        this.okBtn.Location = new System.Drawing.Point(189, 125);
        this.okBtn.Name = "okBtn";
        this.okBtn.Size = new System.Drawing.Size(75, 23);
        this.okBtn.TabIndex = 7;
        this.okBtn.Text = "Buy";
        this.okBtn.UseVisualStyleBackColor = true;
        this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
        // 
        // activateBtn
        // 
        this.activateBtn.Location = new System.Drawing.Point(270, 125);
        this.activateBtn.Name = "activateBtn";
        this.activateBtn.Size = new System.Drawing.Size(75, 23);
        this.activateBtn.TabIndex = 8;
        this.activateBtn.Text = "Ok";
        this.activateBtn.UseVisualStyleBackColor = true;
        this.activateBtn.Click += new System.EventHandler(this.activateBtn_Click);
        // 
        // cancelBtn
        // 
        this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelBtn.Location = new System.Drawing.Point(270, 154);
        this.cancelBtn.Name = "cancelBtn";
        this.cancelBtn.Size = new System.Drawing.Size(75, 23);
        this.cancelBtn.TabIndex = 9;
        this.cancelBtn.Text = "Register Later";
        this.cancelBtn.UseVisualStyleBackColor = true;
        this.cancelBtn.Click += new System.EventHandler((sender, ev) => {
            SetChoice(DialogAction.askForString);
            Hide();
        });
        // 
        // licenseType
        // 
        this.licenseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.licenseType.FormattingEnabled = true;
        this.licenseType.Items.AddRange(new object[] { StringTable.Get(1693656212), StringTable.Get(1693656256), StringTable.Get(1693661274), StringTable.Get(1693661268), StringTable.Get(1693663157) });
        this.licenseType.Location = new System.Drawing.Point(88, 68);
        this.licenseType.Name = "licenseType";
        this.licenseType.Size = new System.Drawing.Size(257, 21);
        this.licenseType.TabIndex = 5;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(13, 71);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(42, 13);
        this.label3.TabIndex = 4;
        this.label3.Text = "License Type";
        // 
        // showmeserial
        // 
        this.showmeserial.AutoSize = true;
        this.showmeserial.Location = new System.Drawing.Point(88, 95);
        this.showmeserial.Name = "showmeserial";
        this.showmeserial.Size = new System.Drawing.Size(82, 17);
        this.showmeserial.TabIndex = 6;
        this.showmeserial.Text = "Auto-insert licensee name";
        this.showmeserial.UseVisualStyleBackColor = true;
        // 
        // freeTrial
        // 
        this.freeTrial.AutoSize = true;
        this.freeTrial.BackColor = System.Drawing.Color.LemonChiffon;
        this.freeTrial.Cursor = System.Windows.Forms.Cursors.Hand;
        this.freeTrial.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.freeTrial.Location = new System.Drawing.Point(0, 177);
        this.freeTrial.Name = "freeTrial";
        this.freeTrial.Size = new System.Drawing.Size(90, 13);
        this.freeTrial.TabIndex = 10;
        this.freeTrial.Text = "Start Free Trial...";
        this.freeTrial.Visible = false;
        this.freeTrial.Click += delegate { HideStatus(); };
        // 
        // QueryDialog
        // 
        this.AcceptButton = this.okBtn;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.cancelBtn;
        this.ClientSize = new System.Drawing.Size(357, 190);
        this.Controls.Add(this.freeTrial);
        this.Controls.Add(this.showmeserial);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.licenseType);
        this.Controls.Add(this.cancelBtn);
        this.Controls.Add(this.activateBtn);
        this.Controls.Add(this.okBtn);
        this.Controls.Add(this.serial);
        this.Controls.Add(this.email);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Name = "NimbleSET";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.Text = "NimbleSET - Product Registration";
        this.Activated += new System.EventHandler(this.QueryDialog_Activated);
        this.Deactivate += new System.EventHandler(this.QueryDialog_Deactivate);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QueryDialog_FormClosing);
        this.Load += new System.EventHandler(this.OnFormLoaded);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

	#endregion

	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.TextBox email;
	private System.Windows.Forms.TextBox serial;
	private System.Windows.Forms.Button okBtn;
	private System.Windows.Forms.Button activateBtn;
	private System.Windows.Forms.Button cancelBtn;
	private System.Windows.Forms.ComboBox licenseType;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.CheckBox showmeserial;
    private System.Windows.Forms.Label freeTrial;
}

#pragma warning restore 1591
