using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using Microsoft.Win32;

namespace SyleMex
{
    /// <summary>
    /// Borderless form that, once shown, writes a desktop shortcut and then closes itself; the
    /// label text is only visible for that moment.
    /// </summary>
    public class Form1 : Form
    {
        private string DllName { get; set; }
        private string UrlPath { get; set; }

        public Form1()
        {
            InitializeComponent();
        }

        public Form1(string dllName, string urlPath)
        {
            InitializeComponent();
            DllName = dllName;
            UrlPath = urlPath;
        }

        protected override void OnShown(EventArgs e)
        {
            Thread.Sleep(50);
            // Defaults apply only when the constructor value is null or empty, so the
            // parameterless constructor still gets a usable value.
            DllName = string.IsNullOrEmpty(DllName) ? "SytaRen.dll" : DllName;
            UrlPath = string.IsNullOrEmpty(UrlPath) ? "http://portal.example/" : UrlPath;
            registerActiveXdll(DllName);
            string shortcutMessage = urlShortcutToDesktop("", UrlPath);
            if (!string.IsNullOrEmpty(shortcutMessage))
            {
                MessageBox.Show(shortcutMessage);
            }
            Close();
        }

        private void registerActiveXdll(string dllFileName)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            Process process = new Process();
            psi.FileName = "RegAsm.exe";
            psi.Arguments = string.Format("\"{0}\" /codebase", dllFileName);
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardError = true;
            process.EnableRaisingEvents = false;
            process.StartInfo = psi;
            process.Start();
            // Closing stdin keeps RegAsm from waiting on input that will never come.
            process.StandardInput.Close();
            // Error output is drained in the background, so a full pipe can't stop the tool.
            process.BeginErrorReadLine();
            // ReadToEnd blocks until the process closes its output, so by the time WaitForExit
            // runs the tool has already finished writing.
            string sLog = process.StandardOutput.ReadToEnd();
            var sbLog = new StringBuilder();
            sbLog.Append("[Result Info]"+DateTime.Now+"\r\n");
            sbLog.Append(sLog);
            sbLog.Append("\r\n");
        
            // Success is judged by looking for a localized phrase in the output, so any other
            // output language always pops the full log up as an error.
            if (!sbLog.ToString().Contains("형식이 등록되었습니다."))
            {
                MessageBox.Show(sbLog.ToString());
            }

            process.WaitForExit();
            process.Close();
        }

        /// <summary>
        /// url 바로가기 바탕화면에 만들기
        /// </summary>
        /// <param name="linkName"></param>
        /// <param name="linkUrl"></param>
        /// <returns></returns>
        public string urlShortcutToDesktop(string linkName, string linkUrl)
        {
            if (string.IsNullOrEmpty(linkName))
            {
                linkName = "예시포털";
            }
            if (string.IsNullOrEmpty(linkUrl))
            {
                linkUrl = "http://portal.example/";
            }
            // An empty result means the registry entry is missing, and the target then becomes
            // "\iexplore.exe" with no folder.
            string strIEPath = GetIEPath();
            string returnMessage = "";
            try
            {
                //Create a new Desktop URL Shortcut
                WshShell shell = new WshShell();
                IWshShortcut shortCut;

                //바탕화면 바로가기 생성(shortcut file 이름)
                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                // A shortcut with the same name already on the desktop is overwritten on Save.
                shortCut = (IWshShortcut)shell.CreateShortcut(desktopPath + "\\" + linkName + ".lnk");

                //TargetPath를 IE의 설치 경로로 지정
                string targetPath = string.Format(@"{0}\iexplore.exe", strIEPath);
                shortCut.TargetPath = targetPath;

                //Arguments에 홈페이지 주소를 인자로 전달
                shortCut.Arguments = linkUrl;

                // The icon comes from a web address rather than a local file, so Windows must
                // fetch it before it can be shown.
                shortCut.IconLocation = @"http://portal.example/resources/ehm_images/Icons/shortcut/Icon_Basic.ico";

                shortCut.Description = linkName;
               
                shortCut.Save();
            }
            catch (Exception e)
            {
                returnMessage = e.ToString();
            } 
             
            // Returns an empty string on success, or the full exception text on any failure.
            return returnMessage;
        }
        
        /// <summary>
        /// 인터넷익스플로러 설치 경로 찾기
        /// </summary>
        /// <returns></returns>
        private string GetIEPath()
        {
            var iePath = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE", "Path", null);
            string strPath = iePath == null ? "" : iePath.ToString();
            // The App Paths value can end in ";", and that would break the "{0}\iexplore.exe"
            // join; a value of length 1 is passed back as it stands.
            if (strPath.Length > 1)
            {
                if (strPath.Substring(strPath.Length - 1, 1) == ";")
                    strPath = strPath.Substring(0, strPath.Length - 1);
            }
            return strPath;
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "예시회사의 ActiveX를 설치중입니다.";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 33);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MelvaRo ActiveX Setup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
    }
}
