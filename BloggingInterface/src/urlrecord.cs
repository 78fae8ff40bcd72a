/*
 * Builds a per-project list of page addresses and, on a timer, posts batches of those pages to a
 * blog account and then calls a list of ping addresses. The list lives in listView1 and is saved
 * to "<project>.txt" beside the application, while settings come from "<project>.xml", whose root
 * children are picked by position. Crawling runs bttn_showurl_Click_1, then bttn_showurl_code on a
 * thread, then downFileWebClient, then filesDownLoads, which starts downLoadFile threads; each of
 * those ends in FinallyCode, which either starts the next batch or saves the finished list.
 * Posting runs bttn_start_Click_1, which arms timer1; each run, started at once and then on every
 * tick, is blogger_posting or wordpress_posting on its own thread. Those runs walk the rows from
 * the first "UnVisited" one, using currentpointer. The tmr field tells timer2 which status to
 * show.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;
using MIL.Html;

namespace Blogging_Interface
{
    #region : Class urlRecord:
    public class urlrecord : System.Windows.Forms.Form
    {

        #region: Windows forms Member Variables :
        /// <summary>
        /// Static, so it is shared by every open instance of this form. The Show URLs click sets it
        /// to 1 and Stop Crawling sets it to 0; FinallyCode counts a fetched page only while it is
        /// nonzero.
        /// </summary>
        private static int flgCnt = 0;
        /// <summary>
        /// Project name copied from OpenProject.flg_openproject at load; it is the base name of
        /// both the .txt list and the .xml settings file in Application.StartupPath.
        /// </summary>
        private string flag_openproject;
        OpenProject openpro;
        private System.Windows.Forms.RadioButton radio_add;
        private System.Windows.Forms.RadioButton radio_txtfile;
        private System.Windows.Forms.RadioButton radio_website;
        private System.Windows.Forms.TextBox txtbox_website;
        private System.Windows.Forms.TextBox txtbox_txtfile;
        private System.Windows.Forms.TextBox txtbox_add;
        // Cokies:
        CookieCollection Cookies = new CookieCollection();
        /// <summary>
        /// Attached to every login and post request, so the session cookies set by the login
        /// response are sent with the following post request of the same run.
        /// </summary>
        CookieContainer cookieContainer = new CookieContainer();
        /// <summary>
        /// Every same-host link found while crawling, in the order found. Contains on it keeps a
        /// link from being added twice, and counterOfAryLinkIndex marks the next entry still to be
        /// fetched.
        /// </summary>
        System.Collections.ArrayList linkAry;
        /// <summary>
        /// Scheme and host of the crawl's start address, as OriginalURL returns it; a found link is
        /// kept only when its own scheme and host equal this, ignoring case.
        /// </summary>
        private string domainName;
        /// <summary>
        /// Set by filesDownLoads when it stops after a batch of ten threads or at the end of
        /// linkAry; FinallyCode reads it to decide whether to start another batch or to finish the
        /// crawl.
        /// </summary>
        private bool flgLink = false;
        /// <summary>
        /// Index into linkAry of the next link to hand to a download thread; it only grows during a
        /// crawl and is reset to 0 when a new one begins.
        /// </summary>
        private int counterOfAryLinkIndex;
        /// <summary>
        /// Number of downLoadFile threads still running: raised with Interlocked in filesDownLoads
        /// and lowered in FinallyCode. OnClosing cancels the close while it is above zero.
        /// </summary>
        private int currentlyThreads = 0;
        private string siteToDownLoad;
        private static int flg_reg = 0;
        /// <summary>
        /// Set to 1 by Stop Crawling; each download thread checks it before its request and before
        /// each link, and aborts itself when it is set.
        /// </summary>
        private int flg_stop = 0;
        private int varRandom = 0;
        /// <summary>
        /// Status code read by timer2_Tick: 0 while a posting run is working, 1 while waiting for
        /// the next interval, 2 while crawling.
        /// </summary>
        private int tmr = 0;
        private string furtherLinksToCrawl;

        Thread showThd;
        Thread linkThr;
        Thread thrFileDown;
        Thread downThd;
        Thread thrBlogger;
        Thread thrPress;
        Thread bttnstart_thread;
        /// <summary>
        /// Row of listView1 that the current posting run is handling. It is shared with the
        /// delegates that run on the window's thread, which mark that row's Status, Time and Ping
        /// columns.
        /// </summary>
        int currentpointer;
        /// <summary>
        /// Pages fetched during the current crawl, shown in label2; it is reset when a new crawl is
        /// started.
        /// </summary>
        int crawledPages = 0;
        public ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button button2;
        private GroupBox groupBox1;
        private Button bttn_showurl;
        private GroupBox groupBox2;
        private Button bttn_start;
        private Button bttn_close;
        private GroupBox groupBox3;
        private Button button1;
        private Button bttn_posted;
        private Button bttn_delete;
        private Label label1;
        private Label lblNoOfURL;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button button3;
        private GroupBox groupBox4;
        private Label lbl_message;
        private ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer2;
        private Button button4;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblPrjName;
        private System.Windows.Forms.Timer timer1;
   

        private System.ComponentModel.IContainer components;
        #endregion

        // Parse Variabels
        string urlfilter;
        /// <summary>
        /// One writer field reused by every method that rewrites a file; the list saves by delete,
        /// by crawl completion and by Save URLs hold Monitor on the form around their use of it.
        /// </summary>
        TextWriter txtwriter;
        string fun_body;
        string fun_title;
        /// <summary>
        /// Last document parsed from a fetched page; the posting methods overwrite it for each
        /// page.
        /// </summary>
        MIL.Html.HtmlDocument mDocument = null;
        MIL.Html.HtmlDomainTreeParser mParser = new MIL.Html.HtmlDomainTreeParser();
        /// <summary>
        /// Proxy allow flag, host and port, filled by bttn_start_Click_1 from GetProxySettings
        /// before any posting run reads them.
        /// </summary>
        string _xmlProxy="";
        string _xmlPort="";
        string _xmlAllow="";
        /// <summary>
        /// Shared by both posting methods to download the page that is about to be posted.
        /// </summary>
        System.Net.WebClient client = new System.Net.WebClient();

        #region : URLRECORD For initializations:
        /// <summary>
        /// Sets the parser to tolerate unbalanced closing tags before any page is parsed, then
        /// builds the controls.
        /// </summary>
        public urlrecord()
        {
            //
            // Required for Windows Form Designer support
            //
            mParser.IgnoreUnbalancedClosing = true;
            InitializeComponent();
            // A range of 0 to 100 with a step of 10 means ten timer2 ticks fill the bar before it
            // wraps to zero.
            progressBar1.Maximum = 100;
            progressBar1.Minimum = 0;
            progressBar1.Step = 10;
            // The crawl list starts empty; each Show URLs click clears it again.
            linkAry = new System.Collections.ArrayList();
        }
        #endregion


        #region: Windows Forms Code :
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only a call from Dispose() releases the designer container; a call from the
            // finalizer leaves managed objects alone.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(urlrecord));
            this.radio_add = new System.Windows.Forms.RadioButton();
            this.radio_txtfile = new System.Windows.Forms.RadioButton();
            this.radio_website = new System.Windows.Forms.RadioButton();
            this.txtbox_website = new System.Windows.Forms.TextBox();
            this.txtbox_txtfile = new System.Windows.Forms.TextBox();
            this.txtbox_add = new System.Windows.Forms.TextBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bttn_showurl = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bttn_start = new System.Windows.Forms.Button();
            this.bttn_close = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bttn_delete = new System.Windows.Forms.Button();
            this.bttn_posted = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblNoOfURL = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lbl_message = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.button4 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblPrjName = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // radio_add
            // 
            this.radio_add.Checked = true;
            this.radio_add.Location = new System.Drawing.Point(16, 40);
            this.radio_add.Name = "radio_add";
            this.radio_add.TabIndex = 0;
            this.radio_add.TabStop = true;
            this.radio_add.Text = "Add  From URL";
            this.radio_add.CheckedChanged += new System.EventHandler(this.radio_add_CheckedChanged);
            // 
            // radio_txtfile
            // 
            this.radio_txtfile.Location = new System.Drawing.Point(16, 72);
            this.radio_txtfile.Name = "radio_txtfile";
            this.radio_txtfile.Size = new System.Drawing.Size(96, 24);
            this.radio_txtfile.TabIndex = 2;
            this.radio_txtfile.Text = "Add from File";
            this.radio_txtfile.CheckedChanged += new System.EventHandler(this.radio_txtfile_CheckedChanged);
            // 
            // radio_website
            // 
            this.radio_website.Location = new System.Drawing.Point(16, 104);
            this.radio_website.Name = "radio_website";
            this.radio_website.Size = new System.Drawing.Size(72, 24);
            this.radio_website.TabIndex = 4;
            this.radio_website.Text = "Add URL";
            this.radio_website.CheckedChanged += new System.EventHandler(this.radio_website_CheckedChanged);
            // 
            // txtbox_website
            // 
            this.txtbox_website.Location = new System.Drawing.Point(120, 104);
            this.txtbox_website.Name = "txtbox_website";
            this.txtbox_website.Size = new System.Drawing.Size(280, 20);
            this.txtbox_website.TabIndex = 6;
            this.txtbox_website.Text = "";
            // 
            // txtbox_txtfile
            // 
            this.txtbox_txtfile.Location = new System.Drawing.Point(120, 72);
            this.txtbox_txtfile.Name = "txtbox_txtfile";
            this.txtbox_txtfile.Size = new System.Drawing.Size(280, 20);
            this.txtbox_txtfile.TabIndex = 3;
            this.txtbox_txtfile.Text = "";
            // 
            // txtbox_add
            // 
            this.txtbox_add.Location = new System.Drawing.Point(120, 40);
            this.txtbox_add.Name = "txtbox_add";
            this.txtbox_add.Size = new System.Drawing.Size(280, 20);
            this.txtbox_add.TabIndex = 1;
            this.txtbox_add.Text = "";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(16, 184);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(624, 288);
            this.listView1.TabIndex = 17;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);

            this.columnHeader1.Text = "URL";
            this.columnHeader1.Width = 301;
            this.columnHeader2.Text = "Status";
            this.columnHeader2.Width = 104;
            this.columnHeader3.Text = "Time";
            this.columnHeader3.Width = 122;
            this.columnHeader4.Text = "Ping";
            this.columnHeader4.Width = 103;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(400, 72);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 24);
            this.button2.TabIndex = 4;
            this.button2.Text = "Browse";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bttn_showurl);
            this.groupBox1.Location = new System.Drawing.Point(16, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(96, 48);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // bttn_showurl
            // 
            this.bttn_showurl.Location = new System.Drawing.Point(8, 16);
            this.bttn_showurl.Name = "bttn_showurl";
            this.bttn_showurl.TabIndex = 8;
            this.bttn_showurl.Text = "Show URLs";
            this.bttn_showurl.Click += new System.EventHandler(this.bttn_showurl_Click_1);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bttn_start);
            this.groupBox2.Controls.Add(this.bttn_close);
            this.groupBox2.Location = new System.Drawing.Point(112, 128);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(168, 48);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            // 
            // bttn_start
            // 
            this.bttn_start.Location = new System.Drawing.Point(8, 16);
            this.bttn_start.Name = "bttn_start";
            this.bttn_start.TabIndex = 10;
            this.bttn_start.Text = "Start";
            this.bttn_start.Click += new System.EventHandler(this.bttn_start_Click_1);
            // 
            // bttn_close
            // 
            this.bttn_close.Enabled = false;
            this.bttn_close.Location = new System.Drawing.Point(87, 16);
            this.bttn_close.Name = "bttn_close";
            this.bttn_close.TabIndex = 11;
            this.bttn_close.Text = "Stop";
            this.bttn_close.Click += new System.EventHandler(this.bttn_close_Click_1);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bttn_delete);
            this.groupBox3.Controls.Add(this.bttn_posted);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Location = new System.Drawing.Point(280, 128);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(360, 48);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            // 
            // bttn_delete
            // 
            this.bttn_delete.Location = new System.Drawing.Point(248, 16);
            this.bttn_delete.Name = "bttn_delete";
            this.bttn_delete.Size = new System.Drawing.Size(104, 24);
            this.bttn_delete.TabIndex = 15;
            this.bttn_delete.Text = "Delete Selected";
            this.bttn_delete.Click += new System.EventHandler(this.bttn_delete_Click_1);
            // 
            // bttn_posted
            // 
            this.bttn_posted.Location = new System.Drawing.Point(128, 16);
            this.bttn_posted.Name = "bttn_posted";
            this.bttn_posted.Size = new System.Drawing.Size(112, 24);
            this.bttn_posted.TabIndex = 14;
            this.bttn_posted.Text = " Select Posted";
            this.bttn_posted.Click += new System.EventHandler(this.bttn_posted_Click_1);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 16);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(112, 24);
            this.button1.TabIndex = 13;
            this.button1.Text = "Select All";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 480);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 24);
            this.label1.TabIndex = 24;
            this.label1.Text = "Total URL\'s : ";
            // 
            // lblNoOfURL
            // 
            this.lblNoOfURL.Location = new System.Drawing.Point(160, 480);
            this.lblNoOfURL.Name = "lblNoOfURL";
            this.lblNoOfURL.Size = new System.Drawing.Size(40, 24);
            this.lblNoOfURL.TabIndex = 25;
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.button3.Location = new System.Drawing.Point(480, 512);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(72, 75);
            this.button3.TabIndex = 16;
            this.button3.Text = "Stop Crawling";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lbl_message);
            this.groupBox4.Location = new System.Drawing.Point(16, 504);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(456, 80);
            this.groupBox4.TabIndex = 27;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Status";
            // 
            // lbl_message
            // 
            this.lbl_message.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl_message.Location = new System.Drawing.Point(16, 24);
            this.lbl_message.Name = "lbl_message";
            this.lbl_message.Size = new System.Drawing.Size(424, 48);
            this.lbl_message.TabIndex = 0;
            this.lbl_message.Text = "Ready for Crawling and Posting.";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(207, 480);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(264, 24);
            this.progressBar1.TabIndex = 28;
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(480, 480);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(152, 24);
            this.button4.TabIndex = 30;
            this.button4.Text = "Save URLs to Text File";
            this.button4.Click += new System.EventHandler(this.button4_Click_2);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(96, 480);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 24);
            this.label2.TabIndex = 31;
            this.label2.Text = "0";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(136, 480);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 24);
            this.label3.TabIndex = 32;
            this.label3.Text = "/";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 24);
            this.label4.TabIndex = 33;
            this.label4.Text = "Project Name:";
            // 
            // lblPrjName
            // 
            this.lblPrjName.Location = new System.Drawing.Point(120, 8);
            this.lblPrjName.Name = "lblPrjName";
            this.lblPrjName.Size = new System.Drawing.Size(280, 24);
            this.lblPrjName.TabIndex = 34;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // urlrecord
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(656, 589);
            this.Controls.Add(this.lblPrjName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.lblNoOfURL);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.txtbox_add);
            this.Controls.Add(this.txtbox_txtfile);
            this.Controls.Add(this.txtbox_website);
            this.Controls.Add(this.radio_website);
            this.Controls.Add(this.radio_txtfile);
            this.Controls.Add(this.radio_add);
            this.Controls.Add(this.groupBox4);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "urlrecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Blog and Ping";
            this.Load += new System.EventHandler(this.urlrecord_Load);
            this.Closed += new System.EventHandler(this.urlrecord_Closed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region: Windows Forms Events :
        /// <summary>
        /// Restores the saved list for the project named by OpenProject.flg_openproject, with Add
        /// From URL as the active source.
        /// </summary>
        private void urlrecord_Load(object sender, System.EventArgs e)
        {
            flag_openproject= OpenProject.flg_openproject;
            lblPrjName.Text = flag_openproject;
            flg_reg = 0;
            flg_stop = 0;
            txtbox_txtfile.Enabled = false;
            txtbox_website.Enabled = false;
            button2.Enabled = false;
            radio_add.Enabled = true;
            // StreamReader throws when "<project>.txt" does not exist yet, so opening the form
            // needs that file to be present.
            TextReader txtereader = new StreamReader(Application.StartupPath + "\\" + flag_openproject + ".txt");
            string str = txtereader.ReadToEnd();
            txtereader.Close();
            string pattren = "http:\\s*(?'url'.*?)(-_)(?'status'.*?)(_-)(?'time'.*?)(--)(?'ping'.*?)(\\s+)";
            Regex regex = new Regex(pattren, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
            MatchCollection matches = regex.Matches(str, 0);
            // Starts at -1 so that, after the increment, i is the index of the row just added.
            int i = -1;
            foreach (Match urlmatch in matches)
            {
                i++;
                // The regex drops the "http:" it matched, so the prefix is put back on the row
                // text.
                listView1.Items.Add("http:" + urlmatch.Groups["url"].Value);
                listView1.Items[i].SubItems.Add(urlmatch.Groups["status"].Value);
                listView1.Items[i].SubItems.Add(urlmatch.Groups["time"].Value);
                listView1.Items[i].SubItems.Add(urlmatch.Groups["ping"].Value);
            }
            lblNoOfURL.Text = listView1.Items.Count.ToString();
        }
        #endregion

        #region: Windows Forms Methods :
        /// <summary>
        /// timer1 is a Windows Forms timer, so its tick runs on the window's thread; its interval
        /// is the posting interval set by the Start click.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            timer_code();
        }

        /// <summary>
        /// Starts the next posting run on a fresh thread, choosing the method from the project
        /// settings.
        /// </summary>
        private void timer_code()
        {
            // A run still posting keeps currentpointer to itself; the next tick starts the next run.
            if ((thrBlogger != null && thrBlogger.IsAlive) || (thrPress != null && thrPress.IsAlive))
                return;
            // The settings file is read again on every tick, so a changed posting system takes
            // effect at the next run.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Application.StartupPath + "\\" + flag_openproject + ".xml");
            XmlNode root = xmlDoc.FirstChild;
            XmlNode systemname = root.ChildNodes[4];

            // The fifth child of the settings root names the posting system; the value "blogger"
            // picks blogger_posting and any other value picks wordpress_posting.
            if (systemname.InnerText == "blogger")
            {
                thrBlogger = new Thread(new ThreadStart(blogger_posting));
                thrBlogger.Start();
            }
            else
            {
                thrPress = new Thread(new ThreadStart(wordpress_posting));
                thrPress.Start();
            }
        }
        #endregion

        #region : Events Handlers :
        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void bttn_all_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Click event for brows Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, System.EventArgs e)
        {

            // Browse button: fills the file box with the chosen text file.
            OpenFileDialog fil = new OpenFileDialog();
            fil.Title = "Select a text file";
            fil.Filter = "(*.txt)|*.txt|All files (*.*)|*.*";
            fil.InitialDirectory = "c:";
            fil.ShowDialog();
            // FileNames is empty when the dialog is cancelled, so the box keeps its text.
            if (fil.FileNames.Length > 0)
                txtbox_txtfile.Text = fil.FileName;
        }

        private void button2_Click_1(object sender, System.EventArgs e)
        {
        }

        private void radio_add_CheckedChanged(object sender, System.EventArgs e)
        {
            // Add From URL mode: only the start address box is usable and the button reads "Show
            // Url's".
            if (radio_add.Checked)
            {
                bttn_showurl.Text = "Show Url's";
                txtbox_txtfile.Enabled = false;
                txtbox_website.Enabled = false;
                button2.Enabled = false;
                txtbox_add.Enabled = true;
            }
        }

        private void radio_txtfile_CheckedChanged(object sender, System.EventArgs e)
        {
            // Add from File mode: the file box and Browse button are enabled and the others
            // disabled.
            if (radio_txtfile.Checked)
            {
                bttn_showurl.Text = "Add Url's";
                txtbox_add.Enabled = false;
                txtbox_website.Enabled = false;
                txtbox_txtfile.Enabled = true;
                button2.Enabled = true;
            }
        }

        /// <summary>
        /// Unlike the other two handlers, this one applies its settings whether the radio was
        /// checked or unchecked.
        /// </summary>
        private void radio_website_CheckedChanged(object sender, System.EventArgs e)
        {
            bttn_showurl.Text = "Add Url";
            txtbox_txtfile.Enabled = false;
            txtbox_add.Enabled = false;
            button2.Enabled = false;
            txtbox_website.Enabled = true;
        }
        /// <summary>
        /// This click is use to show the URLs in URLsLIST
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bttn_showurl_Click_1(object sender, System.EventArgs e)
        {
            // Returns before touching any state when the box of the chosen source is empty.
            if (radio_add.Checked && txtbox_add.Text.Length <= 0)
                return;
            if (radio_website.Checked && txtbox_website.Text.Length <= 0)
                return;
            if (radio_txtfile.Checked && txtbox_txtfile.Text.Length <= 0)
                return;
            // Switches page counting on for FinallyCode.
            flgCnt = 1;
            // A new crawl counts fetched pages from zero.
            if (crawledPages > 0)
            {
                crawledPages = 0;
               
                label2.Text = "0";
            }
            flg_stop = 0;
            // The progress timer runs only for a crawl; the file and single-address modes finish
            // quickly.
            if (radio_add.Checked)
            timer2.Start();
            // Each click starts from an empty link list, so links from an earlier crawl are
            // fetched again.
            linkAry.Clear();
            counterOfAryLinkIndex = 0;
            try
            {
            LabelsChange();
                button1.Enabled = false;
                bttn_close.Enabled = false;
                bttn_delete.Enabled = false;
                bttn_posted.Enabled = false;
                bttn_start.Enabled = false;
                // Posting is paused while the list is rebuilt, so no run reads rows that are being
                // replaced.
                timer1.Enabled = false;
                timer1.Stop();
            // The list is built off the window's thread so the window keeps responding during a
            // crawl.
            showThd = new Thread(new ThreadStart(bttn_showurl_code));
            showThd.Start();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Puts the form into crawling state: Stop Crawling on, Show URLs and Start off, with a
        /// wait message.
        /// </summary>
        private void LabelsChange()
        {
            button3.Enabled = true;
            bttn_showurl.Enabled = false;
            bttn_start.Enabled = false;
            lbl_message.Text="Please wait while Instant Blog and Ping pulls in all your site pages for posting.\nThis may take several minutes based on the amount of pages you have.";
            // Refresh paints the message at once, before the worker thread is started and the
            // handler returns.
            this.Refresh();
           
        }
        /// <summary>
        /// Gathers the Value attribute of each ProxyServer element under every root/Category
        /// element, in document order. An element without that attribute makes the indexer return
        /// null, and reading .Value then throws.
        /// </summary>
        private System.Collections.ArrayList GetProxySettings()
        {
            XmlDocument configDoc = new XmlDocument();
            configDoc.Load(Application.StartupPath + "\\" + flag_openproject + ".xml");
            XmlNodeList nodes = configDoc.SelectNodes("root/Category");
            ArrayList sa = new ArrayList();
            foreach (XmlNode node in nodes)
            {
                XmlNodeList child = node.SelectNodes("ProxyServer");
                foreach (XmlNode child1 in child)
                {
                
                    sa.Add(child1.Attributes["Value"].Value);
                    
                }
            }
            return sa;
        }

        /// <summary>
        /// Start button: reads the proxy and interval settings, arms the posting timer and starts
        /// the first run at once.
        /// </summary>
        private void bttn_start_Click_1(object sender, System.EventArgs e)
        {
            // Nothing to post on an empty list.
            if (listView1.Items.Count <= 0)
                return;
            // The first three proxy entries are read by position as allow flag, host and port;
            // fewer than three entries makes the indexing throw.
            ArrayList Arr =GetProxySettings();
            _xmlAllow=Arr[0].ToString();
            _xmlProxy=Arr[1].ToString();
            _xmlPort=Arr[2].ToString();
            
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Application.StartupPath + "\\" + flag_openproject + ".xml");
            XmlNode root = xmlDoc.FirstChild;
            // The third root child holds the page settings; its second child is the interval in
            // minutes.
            XmlNode pagesetting = root.ChildNodes[2];

            XmlNode timeinterval = pagesetting.ChildNodes[1];
            // ToInt16 accepts whole numbers from -32768 to 32767; text outside that range or not a
            // number throws here.
            int intervalTime = System.Convert.ToInt16(timeinterval.InnerText);

            // Minutes to milliseconds, e.g. 5 becomes 5 * 1000 * 60 = 300000. A value of 0 or less
            // makes the Interval setter below throw.
            intervalTime = intervalTime * 1000 * 60;
            button1.Enabled = false;
            bttn_close.Enabled = false;
            bttn_delete.Enabled = false;
            bttn_posted.Enabled = false;
            bttn_showurl.Enabled = false;
            timer1.Enabled = true;
            timer1.Interval = intervalTime;
            timer1.Start();
            // timer2 ticks once a second and shows posting or waiting status from tmr.
            timer2.Start();
            lbl_message.Text = "Posting and Pinging untill all pages are done.";
              // Runs the first batch now instead of waiting a whole interval.
              bttn_start_code();
        }

        /// <summary>
        /// Starts one posting run when the list has rows, using the same system choice as
        /// timer_code.
        /// </summary>
        private void bttn_start_code()
        {

            if ( listView1.Items.Count > 0)
            {
                // A second Start while a run is posting leaves that run to post its pages alone.
                if ((thrBlogger != null && thrBlogger.IsAlive) || (thrPress != null && thrPress.IsAlive))
                    return;

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Application.StartupPath + "\\" + flag_openproject + ".xml");
                XmlNode root = xmlDoc.FirstChild;
                // Fifth root child: "blogger" or anything else, as in timer_code.
                XmlNode systemname = root.ChildNodes[4];

                if (systemname.InnerText == "blogger")
                {
                    thrBlogger = new Thread(new ThreadStart(blogger_posting));
                    thrBlogger.Start();
                }
                else
                {
                    thrPress = new Thread(new ThreadStart(wordpress_posting));
                    thrPress.Start();
                }

            }
        }
        #endregion
        /// <summary>
        /// Click event on Close button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bttn_close_Click_1(object sender, System.EventArgs e)
        {
            // Stop button for posting: stops both timers, aborts any running posting thread and
            // unlocks the list buttons.
            timer2.Stop();
            progressBar1.Value = 0;
            try
            {
                timer1.Stop();
                lbl_message.Text = "Ready for Crawling and Posting.";
                // Abort raises ThreadAbortException inside the target thread; its finally blocks
                // still run, and a posting run's finally sets tmr to 1.
                if (bttnstart_thread != null && bttnstart_thread.IsAlive)
                    bttnstart_thread.Abort();

                if (thrBlogger != null && thrBlogger.IsAlive)
                    thrBlogger.Abort();
                if (thrPress != null && thrPress.IsAlive)
                    thrPress.Abort();
                button1.Enabled = true;
                bttn_close.Enabled = true;
                bttn_delete.Enabled = true;
                bttn_posted.Enabled = true;
                bttn_showurl.Enabled = true;
            }
            catch (Exception)
            {
                // If the block above threw part way through, the aborts are attempted again here.
                if (bttnstart_thread != null && bttnstart_thread.IsAlive)
                    bttnstart_thread.Abort();


                if (thrBlogger != null && thrBlogger.IsAlive)
                    thrBlogger.Abort();
                if (thrPress != null && thrPress.IsAlive)
                    thrPress.Abort();
            }
            finally
            {
                // Runs in every case, so timer1 never fires another run after Stop.
                timer1.Stop();
                if (thrBlogger != null && thrBlogger.IsAlive)
                    thrBlogger.Abort();
                if (thrPress != null && thrPress.IsAlive)
                    thrPress.Abort();
            }
        }

        /// <summary>
        /// Select All: marks each row, then focuses the list so the selection is visible.
        /// </summary>
        private void button1_Click_1(object sender, System.EventArgs e)
        {
            for (int i = 0; i <= listView1.Items.Count - 1; i++)
            {
                listView1.Items[i].Selected = true;
                listView1.Select();
            }
        }

        private void bttn_posted_Click_1(object sender, System.EventArgs e)
        {
            // Select Posted adds rows whose Status column reads "Posted" to the selection; rows
            // already selected stay selected.
            for (int i = 0; i <= listView1.Items.Count - 1; i++)
            {
                if (listView1.Items[i].SubItems[1].Text == "Posted")
                    listView1.Items[i].Selected = true;
                listView1.Select();
            }
        }

        private void bttn_delete_Click_1(object sender, System.EventArgs e)
        {
            // SelectedItems shrinks with each Remove, so the count is taken first and index 0 is
            // removed that many times.
            int Count = listView1.SelectedItems.Count - 1;
            for (int i = 0; i <= Count; i++)
                listView1.SelectedItems[0].Remove();

            // Rewrites the whole project file from the remaining rows in the format urlrecord_Load
            // reads, holding the same form lock as FinallyCode and Save URLs.
            Monitor.Enter(this);
            txtwriter = new StreamWriter(Application.StartupPath + "\\" + flag_openproject + ".txt");
            for (int i = 0; i <= listView1.Items.Count - 1; i++)
                txtwriter.WriteLine(listView1.Items[i].Text + "-_" + listView1.Items[i].SubItems[1].Text + "_-" + listView1.Items[i].SubItems[2].Text + "--" + listView1.Items[i].SubItems[3].Text);
            txtwriter.Close();
            Monitor.Exit(this);
            // The count label follows the list after a delete.
            lblNoOfURL.Text = listView1.Items.Count.ToString();
        }
        //Blog POSTING
        private void blogger_posting()
        {
            // Switches timer2 to the posting display; every way out of this method sets tmr back
            // to 1.
            tmr = 0;
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.Load(Application.StartupPath + "\\" + flag_openproject + ".xml");
            // This run is a thread of its own: it changes the window's controls on the window's thread.
            Invoke((MethodInvoker)delegate { bttn_close.Enabled = true; });
            XmlNode root = xmlDoc.FirstChild;
            // First root child: blog id, user name, stored password and blog address, read by
            // position.
            XmlNode blognode = root.ChildNodes[0];
            XmlNode blogid = blognode.ChildNodes[0];
            XmlNode blogname = blognode.ChildNodes[1];
            XmlNode blogpwd = blognode.ChildNodes[2];
            XmlNode blogurl = blognode.ChildNodes[3];

            // Root children by position: 2 page settings, 9 tag name to extract, 3 body choice, 5
            // ping addresses.
            XmlNode pagesetting = root.ChildNodes[2];
            XmlNode tagToParse = root.ChildNodes[9];
            XmlNode noofpage = pagesetting.ChildNodes[0];
            XmlNode body = root.ChildNodes[3];
            XmlNode blogger_ping = root.ChildNodes[5];

            try
            {
                // Finds the first row whose Status is exactly "UnVisited"; rows marked "Posted" or
                // "UnPosted" are never chosen as a starting point.
                int i = 0;
                for (; i <= listView1.Items.Count - 1; i++)
                {
                    if (listView1.Items[i].SubItems[1].Text == "UnVisited")
                    {
                        currentpointer = i;
                        break;
                    }
                }
                // With no page left UnVisited, i is past the last row, so no page is posted again.
                currentpointer = i;

                // Posts up to the page count from the settings, taking consecutive rows from the
                // start row whatever their status. With a count of 3 and row 5 the first UnVisited
                // one, rows 5, 6 and 7 are handled.
                for (int cnt = 0; cnt < System.Convert.ToInt16(noofpage.InnerText); cnt++)
                {
                    #region: Posting one page :
                    try
                    {

                        // Past the last row: timer1 is stopped on the window's thread so no
                        // further runs start, and the loop ends.
                        if (currentpointer >= listView1.Items.Count)
                        {
                            Invoke((MethodInvoker)delegate { timer1.Stop(); });
                            tmr = 1;
                            break;
                        }
                        string site = listView1.Items[currentpointer].Text;
                        // Downloads the page text with the shared WebClient; a failure lands in
                        // the per-page catch below and marks the row UnPosted.
                        Stream stream = client.OpenRead(site);
                        StreamReader sr = new StreamReader(stream);
                        String Str = sr.ReadToEnd();
                        sr.Close();
                        // title extraction
                        Str = System.Web.HttpUtility.HtmlDecode(Str);
                        string title = null;

                        // pull out the values of the tags we want to index
                        string pattren = "<title>\\s*(?'title'.*?)(</title>)";
                        // Every match overwrites title, so the last <title> in the page is used;
                        // with no match title stays null and the link text is empty.
                        Regex regex = new Regex(pattren, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
                        MatchCollection matches = regex.Matches(Str, 0);
                        // A 20-second pause between fetching a page and logging in.
                        System.Threading.Thread.Sleep(20000);
                        foreach (Match match in matches)
                        {
                            title = match.Groups["title"].Value;
                        }
                        // The title is wrapped in a link back to the page; this once-wrapped form
                        // is saved in anchortxt, which becomes the post title.
                        title = "<a href=" + site + ">" + title + "</a>";
                        string anchortxt = title;
                        string description = null;
                        // Takes the content of a meta description tag; each "." in the pattern
                        // stands for the quote character, and the value runs to the first
                        // character that is followed by ">". The last match wins, and with none
                        // the description stays null.
                        string pattren1 = "<\\s*meta\\s+name\\s*=\\s*.\\s*description\\s*.\\s*content\\s*=\\s*.\\s*(?'description'.*?)(.>)";
                        Regex regex1 = new Regex(pattren1, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
                        MatchCollection matches1 = regex1.Matches(Str, 0);
                        foreach (Match match in matches1)
                        {
                            description = match.Groups["description"].Value;
                        }
                        string SearchStr = null;
                        // The tag name from the settings is placed in the pattern without
                        // escaping, so any regex characters in it act as pattern syntax; the text
                        // of the last such element is kept.
                        string pattren2 = "<" + tagToParse.InnerText + ">\\s*(?'tag'.*?)(</" + tagToParse.InnerText + ">)";
                        Regex regex2 = new Regex(pattren2, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
                        MatchCollection matches2 = regex2.Matches(Str, 0);
                        foreach (Match match in matches2)
                        {
                            SearchStr = match.Groups["tag"].Value;
                        }



                        title = "<a href=" + site + ">" + title + "</a>";

                        string PostBody = "";
                        string PostBody1 = "";
                        Str = System.Web.HttpUtility.HtmlDecode(Str);
                        try
                        {
                            // Builds the random body from the page's text nodes; any failure here
                            // leaves PostBody1 as it was and the post still goes ahead.
                            mDocument = mParser.Parse(Str);
                            ArrayList al = new ArrayList();
                            foreach (MIL.Html.HtmlNode rootNode in mDocument.Nodes.FindAllText(true))
                            {
                                try
                                {
                                    // Backslashes become slashes first, so a literal "\n" or "\r"
                                    // in the text turns into "/n" or "/r" and is removed along
                                    // with real line breaks.
                                    string matchedStr = System.Web.HttpUtility.HtmlDecode(rootNode.HTML).Replace("\\", "/");
                                    matchedStr = matchedStr.Replace("/n", "");
                                    matchedStr = matchedStr.Replace("/r", "");
                                    matchedStr = matchedStr.Replace("\n", "");
                                    matchedStr = matchedStr.Replace("\r", "");
                                    // Only pieces longer than 40 characters after trimming are
                                    // kept as candidate sentences.
                                    if (matchedStr.Trim().Length > 40)
                                        al.Add(matchedStr.Trim());
                                }
                                catch (Exception)
                                {
                                }
                            }
                            // With no candidates PostBody1 stays empty, so a randomtext post then
                            // has an empty body.
                            if (al.Count > 0)
                            {
                                Random r = new Random();
                                // Starts from one random piece. Next's upper bound is exclusive,
                                // so every index from 0 to al.Count - 1 can be drawn.
                                varRandom = r.Next(0, al.Count);
                                PostBody = al[varRandom].ToString();
                                // Short starts get more random pieces appended, which may repeat,
                                // until the text reaches 400 characters or al.Count pieces have
                                // been added. With ten 50-character pieces, seven additions of 51
                                // characters each give 407 and the loop stops.
                                if (PostBody.Trim().Length < 400)
                                {
                                    try
                                    {
                                        for (int i1 = 0; i1 <= al.Count - 1; i1++)
                                        {
                                            varRandom = r.Next(0, al.Count);
                                            PostBody = PostBody + " " + al[varRandom];
                                            // Setting i1 to al.Count ends the loop at the next
                                            // test.
                                            if (PostBody.Length >= 400)
                                                i1 = al.Count;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    PostBody1 = PostBody;
                                }
                                else
                                    PostBody1 = PostBody;
                            }

                            PostBody = System.Web.HttpUtility.HtmlDecode(PostBody);
                            // Texts of 399 characters or more are cut to their first 399; shorter
                            // ones keep the value set above.
                            if (PostBody.Length >= 399)
                                PostBody1 = PostBody.Substring(0, 399);

                            System.Diagnostics.Debug.Write(PostBody1 + "\n");
                        }
                        catch (Exception Ex)
                        {
                            Console.WriteLine("PARA EX :"+Ex.Message);
                        }
                        // A 4-second pause before the login request.
                        Thread.Sleep(4000);
                        // Log in
                        string httpUrl = "https://www.blogger.com/login.do";


                        // Login request. Because it shares cookieContainer with the post request
                        // below, the session cookies reach that request.
                        System.Net.HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(httpUrl);
                        request.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.7) Gecko/20040707 Firefox/0.9.2";
                        request.Method = "POST";
                        request.Referer = "https://www.blogger.com/post-create.do?blogID="
                                                         + blogid.InnerText;
                        request.Accept = "text/xml,application/xml,application/xhtml+xml,text/html;q=0.9,text/plain;q=0.8,image/png,*/*;q=0.5";
                        request.KeepAlive = true;
                        request.ContentType = "application/x-www-form-urlencoded";
                        request.CookieContainer = cookieContainer;
                        // Credentials are form-encoded; the stored password goes through
                        // frm_login.unprotect_password before encoding.
                        string parameters = "username=" + System.Web.HttpUtility.UrlEncode(blogname.InnerText) +
                                         "&" + "password=" + System.Web.HttpUtility.UrlEncode(frm_login.unprotect_password(blogpwd.InnerText));
                        request.Method = "POST";
                        // The first child of the ninth root child carries the proxy switch; only
                        // the value "check" routes the request through the configured host and
                        // port.
                        if (root.ChildNodes[8].ChildNodes[0].Attributes["Value"].Value == "check")
                        {
                            // The cast holds only when the request's current proxy is a WebProxy;
                            // otherwise the exception is caught by the per-page catch and the row
                            // is marked UnPosted.
                            WebProxy proxyObject = (WebProxy)request.Proxy;

                            proxyObject.Address = new Uri("http://" + _xmlProxy + ":" + _xmlPort);
                            request.Proxy = proxyObject;
                        }
                        // The parameters are already URL-encoded, so code page 1252 gives one byte
                        // per character. ContentLength must be set before GetRequestStream.
                        byte[] data = System.Text.
                        Encoding.GetEncoding(1252).GetBytes(parameters);
                        Thread.Sleep(4000);
                        request.ContentLength = data.Length;
                        Stream stream1 = request.GetRequestStream();
                        stream1.Write(data, 0, data.Length);
                        stream1.Close();
                        HttpWebResponse response1 = (HttpWebResponse)request.GetResponse();
                        // The response's cookie list is replaced with the container's cookies for
                        // the login address, and a copy is kept in Cookies.
                        response1.Cookies = request.CookieContainer.GetCookies(request.RequestUri);
                        Cookies.Add(response1.Cookies);

                        StreamReader sr1 = new StreamReader(response1.GetResponseStream(), System.Text.Encoding.UTF8, true);
                        // The body is read only to finish the response; its content is not
                        // checked, so a failed login is noticed only if the post fails.
                        sr1.ReadToEnd();
                        response1.Close();
                        sr1.Close();
                        Thread.Sleep(4000);
                        // Form-encoded, so that an ampersand or a brace of the page stays in its field.
                        string postTitle = System.Web.HttpUtility.UrlEncode(anchortxt);
                        string postDescription = System.Web.HttpUtility.UrlEncode(description);
                        string postRandomText = System.Web.HttpUtility.UrlEncode(PostBody1);
                        string postTag = System.Web.HttpUtility.UrlEncode(SearchStr);
                        // Blogger posting
                        try
                        {
                            // Post request to the blog's create page, made with the cookies from
                            // the login.
                            httpUrl = "https://www.blogger.com/post-create.do?blogID="
                                                             + blogid.InnerText;
                            request = (HttpWebRequest)System.Net.WebRequest.Create(httpUrl);
                            request.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.7) Gecko/20040707 Firefox/0.9.2";
                            request.Method = "POST";
                            request.Accept = "text/xml,application/xml,application/xhtml+xml,text/html;q=0.9,text/plain;q=0.8,image/png,*/*;q=0.5";
                            request.KeepAlive = true;
                            request.ContentType = "application/x-www-form-urlencoded";
                            request.Referer = blogurl.InnerText;
                            request.CookieContainer = cookieContainer;

                            Thread.Sleep(4000);
                            // Fetch the date information so that we provide it in POST during
                            // posting our contents.
                            if (body.InnerText == "description")
                            {
                                // Converts to a 12-hour clock: 0 becomes 12, 13 to 23 become 1 to
                                // 11, and 12 stays 12. postAMPM is "1" when the 24-hour value is
                                // 12 or more.
                                int hour = DateTime.Now.Hour;
                                if (hour > 12)
                                    hour -= 12;
                                else if (hour == 0)
                                    hour = 12;
                                string minutes = DateTime.Now.Minute.ToString();
                                // The month is sent counted from zero, so March (3) is sent as
                                // "2".
                                string month = (DateTime.Now.Month - 1).ToString();
                                string day = DateTime.Now.Day.ToString();
                                string year = DateTime.Now.Year.ToString();
                                string hourString = hour.ToString();
                                string format;
                                if (DateTime.Now.Hour >= 12)
                                    format = "1";
                                else
                                    format = "0";
                                // The three branches differ only in postBody: "description" sends
                                // the meta description, "randomtext" the random page text, and any
                                // other value the extracted tag text. UrlEncode of a null value
                                // returns null, which concatenates as an empty body.
                                parameters = "blogID=" + blogid.InnerText +
                    "&blogURL=http%3A%2F%2Fmyblog.example&toggleTime=1&editorModeDefault=1&title=" +
                                                 postTitle + "&postBody=" + postDescription
                             + "&commentsMode=1&postHour=" + hourString + "&postMinute=" + minutes
                                                 + "&postAMPM=" + format + "&postMonth=" + month + "&postDay=" + day
                                                 + "&postYear=" + year + "&publishPost=Publish+Post";


                            }
                            else if (body.InnerText == "randomtext")
                            {
                                int hour = DateTime.Now.Hour;
                                if (hour > 12)
                                    hour -= 12;
                                else if (hour == 0)
                                    hour = 12;
                                string minutes = DateTime.Now.Minute.ToString();
                                string month = (DateTime.Now.Month - 1).ToString();
                                string day = DateTime.Now.Day.ToString();
                                string year = DateTime.Now.Year.ToString();
                                string hourString = hour.ToString();
                                string format;
                                if (DateTime.Now.Hour >= 12)
                                    format = "1";
                                else
                                    format = "0";
                                parameters = "blogID=" + blogid.InnerText +
                "&blogURL=http%3A%2F%2Fmyblog.example&toggleTime=1&editorModeDefault=1&title=" +
                                                 postTitle + "&postBody=" + postRandomText
                         + "&commentsMode=1&postHour=" + hourString + "&postMinute=" + minutes
                                                 + "&postAMPM=" + format + "&postMonth=" + month + "&postDay=" + day
                                                 + "&postYear=" + year + "&publishPost=Publish+Post";

                            }
                            else
                            {
                                int hour = DateTime.Now.Hour;
                                if (hour > 12)
                                    hour -= 12;
                                else if (hour == 0)
                                    hour = 12;
                                string minutes = DateTime.Now.Minute.ToString();
                                string month = (DateTime.Now.Month - 1).ToString();
                                string day = DateTime.Now.Day.ToString();
                                string year = DateTime.Now.Year.ToString();
                                string hourString = hour.ToString();
                                string format;
                                if (DateTime.Now.Hour >= 12)
                                    format = "1";
                                else
                                    format = "0";
                                parameters = "blogID=" + blogid.InnerText +
                 "&blogURL=http%3A%2F%2Fmyblog.example&toggleTime=1&editorModeDefault=1&title=" +
                                                 postTitle + "&postBody=" + postTag
                             + "&commentsMode=1&postHour=" + hourString + "&postMinute=" + minutes
                                                 + "&postAMPM=" + format + "&postMonth=" + month + "&postDay=" + day
                                                 + "&postYear=" + year + "&publishPost=Publish+Post";

                            }
                            request.Method = "POST";
                            // Same encoding and length rules as the login request.
                            data = System.Text.
                                                Encoding.GetEncoding(1252).GetBytes(parameters);
                            request.ContentLength = data.Length;

                            stream1 = request.GetRequestStream();
                            Thread.Sleep(2000);
                            stream1.Write(data, 0, data.Length);
                            stream1.Close();
                            response1 = (HttpWebResponse)request.GetResponse();
                            response1.Cookies = request.CookieContainer.GetCookies(request.RequestUri);
                            Cookies.Add(response1.Cookies);
                            sr1 = new StreamReader(response1.GetResponseStream(), System.Text.Encoding.UTF8, true);
                            sr1.ReadToEnd();
                            response1.Close();
                            sr1.Close();
                            // Only a completed post request marks the row Posted with the current
                            // time; the response content is not examined.
                            Invoke((MethodInvoker)delegate
                            {
                                listView1.Items[currentpointer].SubItems[1].Text = "Posted";
                                listView1.Items[currentpointer].SubItems[2].Text = System.DateTime.Now.ToString();
                            });
                        }
                        catch (Exception)
                        {
                            // A failed post marks the row UnPosted. The inner try covers an Invoke
                            // that throws, for example when the window is already gone.
                            try
                            {
                                Invoke((MethodInvoker)delegate { listView1.Items[currentpointer].SubItems[1].Text = "UnPosted"; });
                            }
                            catch
                            {
                            }
                        }


                        // The pointer moves on whether the post worked or not, so a failing page
                        // is not retried in this run, and its UnPosted status keeps later runs
                        // from starting on it.
                        currentpointer++;
                    }
                    catch (Exception ex)
                    {
                        // Failures before the post itself, such as the page download or the login,
                        // also mark the row UnPosted and move on.
                        Invoke((MethodInvoker)delegate { listView1.Items[currentpointer].SubItems[1].Text = "UnPosted"; });
                        currentpointer++;
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                    }
                    #endregion
                }
                #region: Pinging :
                // After the batch, every ping address is called once and the Ping column of the
                // row before currentpointer, the last one the loop handled, records the result.
                if (currentpointer - 1 < listView1.Items.Count)
                {
                    try
                    {
                        WebClient wc1 = new WebClient();
                        for (int cntt = 0; cntt <= blogger_ping.ChildNodes.Count - 1; cntt++)
                        {
                            string URLString = blogger_ping.ChildNodes[cntt].InnerText;
                            // Searches all but the last character for "="; without one, iCharIndex
                            // is -1, strBUrl is empty and the entry is fetched as given.
                            int iCharIndex = URLString.IndexOf("=", 0, URLString.Length - 1);
                            string strBUrl = URLString.Substring(0, iCharIndex + 1);

                            // An entry whose part up to and including the first "=" equals this
                            // prefix is split: the rest is taken as the blog address and sent to
                            // the service's form page with every service box ticked. For an entry
                            // "X?u=Y" the prefix is "X?u=" and the blog address "Y".
                            if (strBUrl == "http://rpc.pingomatic.com/ping?u=")
                            {
                                string strTitle = URLString.Substring(iCharIndex + 1, URLString.Length - 1 - iCharIndex);
                                Stream stream_pingomatic = wc1.OpenRead("http://pingomatic.com/ping/?title=\"\"&blogurl="
                                    + strTitle + "&chk_weblogscom=on&chk_blogs=on&chk_technorati=on&chk_feedburner=on&chk_syndic8=on&chk_newsgator=on&chk_feedster=on&chk_myyahoo=on&chk_pubsubcom=on&chk_blogdigger=on&chk_blogrolling=on&chk_blogstreet=on&chk_moreover=on&chk_weblogalot=on&chk_audioweblogs=on&chk_rubhub=on&chk_a2b=on&chk_blogshares=on");
                                StreamReader sr1_pingomatic = new StreamReader(stream_pingomatic);
                                sr1_pingomatic.ReadToEnd();
                                sr1_pingomatic.Close();
                            }
                            else
                            {
                                Stream stream11 = wc1.OpenRead(blogger_ping.ChildNodes[cntt].InnerText);
                                StreamReader sr11 = new StreamReader(stream11);
                                sr11.ReadToEnd();
                                sr11.Close();
                            }
                        }
                        // The Ping column is set only after all ping addresses answered; the first
                        // failure skips the rest.
                        Invoke((MethodInvoker)delegate { listView1.Items[currentpointer - 1].SubItems[3].Text = "Pinged"; });

                    }
                    catch (Exception)
                    {
                        try
                        {
                            // A failed ping switches the display to waiting at once.
                            tmr = 1;

                            Invoke((MethodInvoker)delegate { listView1.Items[currentpointer - 1].SubItems[3].Text = "Not-Pinged"; });
                        }
                        catch
                        {
                        }
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // A failure outside the per-page handling, such as a missing settings node, marks
                // the current row UnPosted when that row exists.
                try
                {
                    Invoke((MethodInvoker)delegate { listView1.Items[currentpointer].SubItems[1].Text = "UnPosted"; });
                }
                catch
                {
                }
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
            finally
            {

                // Every exit, abort included, leaves timer2 showing the waiting status.
                tmr = 1;

            }
            tmr = 1;

        }
        /// <summary>
        /// One posting run for the WordPress-style system: the same flow as blogger_posting, with
        /// its own login and post forms.
        /// </summary>
        private void wordpress_posting()
        {
            tmr = 0;
            XmlDocument xmlDoc = new XmlDocument();

            xmlDoc.Load(Application.StartupPath + "\\" + flag_openproject + ".xml");

            XmlNode root = xmlDoc.FirstChild;
            // Second root child: user name, stored password and site base address by position. The
            // base must end with "/", since file names are appended to it directly.
            XmlNode wordpressnode = root.ChildNodes[1];

            XmlNode wordpressusername = wordpressnode.ChildNodes[0];
            XmlNode wordpresspwd = wordpressnode.ChildNodes[1];
            XmlNode wordpressurl = wordpressnode.ChildNodes[2];

            XmlNode pagesetting = root.ChildNodes[2];
            XmlNode noofpage = pagesetting.ChildNodes[0];
            XmlNode body = root.ChildNodes[3];
            XmlNode tagToParse = root.ChildNodes[9];
            // Seventh root child: the ping addresses, each fetched as given.
            XmlNode wordpress_ping = root.ChildNodes[6];
            try
            {
                // Same start-row search as in blogger_posting.
                int i = 0;
                for (; i <= listView1.Items.Count - 1; i++)
                {
                    if (listView1.Items[i].SubItems[1].Text == "UnVisited")
                    {
                        currentpointer = i;
                        break;
                    }
                }
                // With no page left UnVisited, i is past the last row, so no page is posted again.
                currentpointer = i;
                // The posting Stop button becomes usable once the run has found its start row.
                Invoke((MethodInvoker)delegate { bttn_close.Enabled = true; });

                // Handles up to the configured page count of consecutive rows, as in
                // blogger_posting.
                for (int cnt = 0; cnt < System.Convert.ToInt16(noofpage.InnerText); cnt++)
                {
                    #region : Posting one page :
                    try
                    {
                        // Past the last row: no more runs are scheduled and the loop ends.
                        if (currentpointer >= listView1.Items.Count)
                        {
                            Invoke((MethodInvoker)delegate { timer1.Stop(); });
                            break;
                        }
                        {
                            string site = listView1.Items[currentpointer].Text;

                            Stream stream = client.OpenRead(site);
                            StreamReader sr = new StreamReader(stream);
                            String Str = sr.ReadToEnd();
                            sr.Close();
                            // A 20-second pause after fetching each page.
                            Thread.Sleep(20000);
                            // Every "&" in the page text becomes "and" before extraction instead
                            // of entities being decoded, so "A & B" becomes "A and B" and "&amp;"
                            // becomes "andamp;".
                            Str = Str.Replace("&", "and");
                            // site description
                            string pattren1 = "<\\s*meta\\s+name\\s*=\\s*.\\s*description\\s*.\\s*content\\s*=\\s*.\\s*(?'description'.*?)(.>)";
                            Regex regex1 = new Regex(pattren1, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
                            MatchCollection matches1 = regex1.Matches(Str, 0);
                            // These fields are reset for each page, so a page without a meta
                            // description does not reuse the previous page's.
                            fun_body = null;
                            foreach (Match match in matches1)
                            {
                                fun_body = match.Groups["description"].Value;

                            }
                            string description = fun_body;
                            //-END OF BODY-
                            //-Title-
                            string pattren = "<title>\\s*(?'title'.*?)(</title>)";
                            Regex regex = new Regex(pattren, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
                            MatchCollection matches = regex.Matches(Str, 0);
                            fun_title = null;
                            foreach (Match match in matches)
                            {
                                fun_title = match.Groups["title"].Value;
                            }
                            // The title is wrapped in a link back to the page; this form is copied
                            // to title, which becomes the post title.
                            fun_title = "<a href=" + site + ">" + fun_title + "</a>";
                            string title = fun_title;
                            //-End of Title-

                            string SearchStr = null;
                            string pattren2 = "<" + tagToParse.InnerText + ">\\s*(?'tag'.*?)(</" + tagToParse.InnerText + ">)";
                            Regex regex2 = new Regex(pattren2, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
                            MatchCollection matches2 = regex2.Matches(Str, 0);
                            foreach (Match match in matches2)
                            {
                                SearchStr = match.Groups["tag"].Value;
                            }

                            fun_title = "<a href=" + site + ">" + fun_title + "</a>";
                            string PostBody = "";
                            string PostBody1 = "";

                            try
                            {
                                // The form lock is held while the shared parser and document
                                // fields are used.
                                System.Threading.Monitor.Enter(this);

                                mDocument = mParser.Parse(Str);
                                ArrayList al = new ArrayList();
                                foreach (MIL.Html.HtmlNode rootNode in mDocument.Nodes.FindAllText(true))
                                {
                                    try
                                    {
                                        string matchedStr = System.Web.HttpUtility.HtmlDecode(rootNode.HTML).Replace("\\", "/");
                                        matchedStr = matchedStr.Replace("/n", "");
                                        matchedStr = matchedStr.Replace("/r", "");
                                        matchedStr = matchedStr.Replace("\n", "");
                                        matchedStr = matchedStr.Replace("\r", "");
                                        // The same 40-character filter and 400-character random
                                        // body as in blogger_posting.
                                        if (matchedStr.Trim().Length > 40)
                                            al.Add(matchedStr.Trim());
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (al.Count > 0)
                                {
                                    Random r = new Random();
                                    varRandom = r.Next(0, al.Count);
                                    PostBody = al[varRandom].ToString();
                                    if (PostBody.Trim().Length < 400)
                                    {

                                        try
                                        {
                                            for (int i1 = 0; i1 <= al.Count - 1; i1++)
                                            {
                                                varRandom = r.Next(0, al.Count);
                                                PostBody = PostBody + " " + al[varRandom];
                                                if (PostBody.Length >= 400)
                                                    i1 = al.Count;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        PostBody1 = PostBody;
                                    }
                                    else
                                        PostBody1 = PostBody;

                                }
                                PostBody = System.Web.HttpUtility.HtmlDecode(PostBody);
                                // Bodies of 399 characters or more are cut to their first 399.
                                if (PostBody.Length >= 399)
                                    PostBody1 = PostBody.Substring(0, 399);
                                System.Diagnostics.Debug.Write("-------My RANDOM TEXT---------\n");
                                System.Diagnostics.Debug.Write(PostBody1 + "\n");
                                System.Threading.Monitor.Exit(this);
                            }
                            catch (Exception Ex)
                            {
                                System.Console.WriteLine("DOC EX:"+Ex.Message);
                            }
                            Thread.Sleep(2000);
                            // Log in
                            string httpUrl = wordpressurl.InnerText + "wp-login.php";
                            HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(httpUrl);
                            request.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.7) Gecko/20040707 Firefox/0.9.2";
                            request.Method = "POST";
                            request.Referer = wordpressurl.InnerText + "wp-admin/post.php";
                            request.Accept = "text/xml,application/xml,application/xhtml+xml,text/html;q=0.9,text/plain;q=0.8,image/png,*/*;q=0.5";
                            request.KeepAlive = true;
                            request.ContentType = "application/x-www-form-urlencoded";
                            request.CookieContainer = cookieContainer;
                            string parameters = "log=" + System.Web.HttpUtility.UrlEncode(wordpressusername.InnerText)
                             + "&pwd=" + System.Web.HttpUtility.UrlEncode(frm_login.unprotect_password(wordpresspwd.InnerText)) + "&submit=Login+%C2%BB&redirect_to=wp-admin%2F";
                            request.Method = "POST";
                            // Same proxy switch and cast as in blogger_posting.
                            if (root.ChildNodes[8].ChildNodes[0].Attributes["Value"].Value == "check")
                            {
                                WebProxy proxyObject = (WebProxy)request.Proxy;

                                proxyObject.Address = new Uri("http://" + _xmlProxy + ":" + _xmlPort);
                                request.Proxy = proxyObject;
                            }
                            byte[] data = System.Text.
                            Encoding.GetEncoding(1252).GetBytes(parameters);
                            request.ContentLength = data.Length;
                            Stream stream1 = request.GetRequestStream();
                            stream1.Write(data, 0, data.Length);
                            stream1.Close();
                            // As with the blogger login, only the cookies are kept and the body is
                            // read just to finish the response.
                            HttpWebResponse response1 = (HttpWebResponse)request.GetResponse();
                            response1.Cookies = request.CookieContainer.GetCookies(request.RequestUri);
                            Cookies.Add(response1.Cookies);

                            StreamReader sr1 = new StreamReader(response1.GetResponseStream(), System.Text.Encoding.UTF8, true);
                            sr1.ReadToEnd();
                            response1.Close();
                            sr1.Close();

                            // Form-encoded, so that a brace of the page stays in its field.
                            string postTitle = System.Web.HttpUtility.UrlEncode(title);
                            string postDescription = System.Web.HttpUtility.UrlEncode(description);
                            string postRandomText = System.Web.HttpUtility.UrlEncode(PostBody1);
                            string postTag = System.Web.HttpUtility.UrlEncode(SearchStr);
                            try
                            {
                                // Post form sent to the admin post page. The user id and category
                                // are fixed at 1 in every branch, and only the content field
                                // changes with the body choice.
                                httpUrl = wordpressurl.InnerText + "wp-admin/post.php";
                                request = (HttpWebRequest)System.Net.WebRequest.Create(httpUrl);
                                request.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.7) Gecko/20040707 Firefox/0.9.2";
                                request.Method = "POST";
                                request.Accept = "text/xml,application/xml,application/xhtml+xml,text/html;q=0.9,text/plain;q=0.8,image/png,*/*;q=0.5";
                                request.KeepAlive = true;
                                request.ContentType = "application/x-www-form-urlencoded";
                                request.Referer = wordpressurl.InnerText;
                                request.CookieContainer = cookieContainer;

                                // "description" sends the meta description, "randomtext" the
                                // random page text, and any other value the extracted tag text.
                                if (body.InnerText == "description")
                                {
                                    parameters = "user_ID=1&action=post&post_title=" + postTitle +
                           "&post_category%5B%5D=1&content=" + postDescription + "&post_pingback=1&trackback_url=&publish=Publish&referredby=http%253A%252F%252Fmysite.example%252Fblog%252Fwp-admin%252Fedit.php";

                                }
                                else if (body.InnerText == "randomtext")
                                {
                                    parameters = "user_ID=1&action=post&post_title=" + postTitle +
                        "&post_category%5B%5D=1&content=" + postRandomText + "&post_pingback=1&trackback_url=&publish=Publish&referredby=http%253A%252F%252Fmysite.example%252Fblog%252Fwp-admin%252Fedit.php";



                                }
                                else
                                {
                                    parameters = "user_ID=1&action=post&post_title=" + postTitle +
                           "&post_category%5B%5D=1&content=" + postTag + "&post_pingback=1&trackback_url=&publish=Publish&referredby=http%253A%252F%252Fmysite.example%252Fblog%252Fwp-admin%252Fedit.php";



                                }
                                request.Method = "POST";
                                data = System.Text.
                                                    Encoding.GetEncoding(1252).GetBytes(parameters);
                                request.ContentLength = data.Length;
                                stream1 = request.GetRequestStream();
                                stream1.Write(data, 0, data.Length);
                                stream1.Close();
                                response1 = (HttpWebResponse)request.GetResponse();
                                response1.Cookies = request.CookieContainer.GetCookies(request.RequestUri);
                                Cookies.Add(response1.Cookies);
                                sr1 = new StreamReader(response1.GetResponseStream(), System.Text.Encoding.UTF8, true);
                                sr1.ReadToEnd();
                                response1.Close();
                                sr1.Close();
                                // Only a completed post request marks the row Posted with the
                                // current time.
                                Invoke((MethodInvoker)delegate
                                {
                                    listView1.Items[currentpointer].SubItems[1].Text = "Posted";
                                    listView1.Items[currentpointer].SubItems[2].Text = System.DateTime.Now.ToString();
                                });
                            }
                            catch (Exception)
                            {
                                // A failed post marks the row UnPosted; a failing Invoke is tried
                                // once more in the nested catch.
                                try
                                {
                                    Invoke((MethodInvoker)delegate { listView1.Items[currentpointer].SubItems[1].Text = "UnPosted"; });
                                }
                                catch
                                {
                                    Invoke((MethodInvoker)delegate { listView1.Items[currentpointer].SubItems[1].Text = "UnPosted"; });
                                }

                            }

                            // The pointer moves on after success or failure alike.
                            currentpointer++;

                        }
                    }
                    catch { tmr = 1; Invoke((MethodInvoker)delegate { listView1.Items[currentpointer].SubItems[1].Text = "UnPosted"; }); currentpointer++; }
                    #endregion
                }

                #region: Pinging :
                // After the batch, each ping address is fetched once, and the row before
                // currentpointer gets the Ping result.
                if (currentpointer - 1 < listView1.Items.Count)
                {
                    try
                    {
                        // The first failing address skips the rest and marks "Not-Pinged".
                        WebClient wc = new WebClient();
                        for (int cntt = 0; cntt <= wordpress_ping.ChildNodes.Count - 1; cntt++)
                        {
                            Stream stream1 = wc.OpenRead(wordpress_ping.ChildNodes[cntt].InnerText);
                            StreamReader sr1 = new StreamReader(stream1);
                            sr1.ReadToEnd();
                            sr1.Close();
                        }
                        Invoke((MethodInvoker)delegate { listView1.Items[currentpointer - 1].SubItems[3].Text = "Pinged"; });
                    }
                    catch (Exception)
                    {
                        tmr = 1;
                        try
                        {
                            Invoke((MethodInvoker)delegate { listView1.Items[currentpointer - 1].SubItems[3].Text = "Not-Pinged"; });
                        }
                        catch
                        {
                        }
                    }
                }

                #endregion
            }
            catch (Exception Ex)
            {
                // A failure outside the per-page handling marks the current row UnPosted when that
                // row exists.
                try
                {
                    tmr = 1;
                    Invoke((MethodInvoker)delegate { listView1.Items[currentpointer].SubItems[1].Text = "UnPosted"; });
                    System.Diagnostics.Debug.WriteLine(Ex.Message + " Main WORD PRESS");
                }
                catch
                {
                    tmr = 1;
                    try
                    {
                        Invoke((MethodInvoker)delegate { listView1.Items[currentpointer].SubItems[1].Text = "UnPosted"; });
                    }
                    catch
                    {
                    }
                }


            }
            finally
            {
                // Every exit leaves timer2 showing the waiting status.
                tmr = 1;
            }
            tmr = 1;
        }

        /// <summary>
        /// Runs on showThd and fills the list from the chosen source.
        /// </summary>
        private void bttn_showurl_code()
        {
            // timer2 shows the crawling display while this runs.
            tmr = 2;
            // The inner if/else belongs to this condition: with Add From URL the list is cleared
            // and a crawl starts on thrFileDown; with an empty box the buttons are restored.
            if (radio_add.Checked)
                if (txtbox_add.Text != "")
                {
                    lblNoOfURL.Text = "0";

                    listView1.Items.Clear();
                    thrFileDown = new Thread(new ThreadStart(downFileWebClient));
                    thrFileDown.Start();
                }
                else
                {
                    timer2.Stop();
                    bttn_showurl.Enabled = true;
                    button1.Enabled = true;
                    bttn_delete.Enabled = true;
                    bttn_posted.Enabled = true;
                }
            else if (radio_txtfile.Checked)
            {

                bttn_showurl.Enabled = true;
                bttn_start.Enabled = true;
                button1.Enabled = true;
                bttn_delete.Enabled = true;
                bttn_posted.Enabled = true;


                listView1.Items.Clear();
                // From a file: the chosen file is read, and the list and project file are replaced
                // with its addresses, each marked UnVisited.
                TextReader txtereader = new StreamReader(txtbox_txtfile.Text);

                string str = txtereader.ReadToEnd();
                txtereader.Close();
                string pattren = "http:(?'url'.*?)((\\s)|(\\\\r*))";
                // The project file is overwritten, not appended to, so earlier statuses are lost.
                txtwriter = new StreamWriter(Application.StartupPath + "\\" + flag_openproject + ".txt");
                Regex regex = new Regex(pattren, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
                MatchCollection matches = regex.Matches(str, 0);
                int i = -1;
                string uri;
                foreach (Match urlmatch in matches)
                {
                    i++;
                    listView1.Items.Add("http:" + urlmatch.Groups["url"].Value);
                    uri = "http:" + urlmatch.Groups["url"].Value;
                    listView1.Items[i].SubItems.Add("UnVisited");
                    listView1.Items[i].SubItems.Add(" ");
                    listView1.Items[i].SubItems.Add(" ");
                    // Written in the record format that urlrecord_Load reads back.
                    txtwriter.WriteLine(uri + "-_" + listView1.Items[i].SubItems[1].Text + "_-" + listView1.Items[i].SubItems[2].Text + "--" + listView1.Items[i].SubItems[3].Text);

                }
                txtwriter.Close();
                lblNoOfURL.Text = listView1.Items.Count.ToString();
            }
            else if (radio_website.Checked)
            {
                // Single address: one UnVisited row is added to the current list.
                if (txtbox_website.Text.Length <= 0)
                    return;

                bttn_showurl.Enabled = true;
                bttn_start.Enabled = true;
                button1.Enabled = true;
                bttn_delete.Enabled = true;
                bttn_posted.Enabled = true;

                // Append mode adds this one record after the existing ones.
                txtwriter = new StreamWriter(Application.StartupPath + "\\" + flag_openproject + ".txt", true);
                listView1.Items.Add(txtbox_website.Text);
                listView1.Items[listView1.Items.Count - 1].SubItems.Add("UnVisited");
                listView1.Items[listView1.Items.Count - 1].SubItems.Add(" ");
                listView1.Items[listView1.Items.Count - 1].SubItems.Add(" ");
                txtwriter.WriteLine(txtbox_website.Text + "-_" + listView1.Items[listView1.Items.Count - 1].SubItems[1].Text + "_-" + listView1.Items[listView1.Items.Count - 1].SubItems[2].Text + "--" + listView1.Items[listView1.Items.Count - 1].SubItems[3].Text);
                txtwriter.Close();
                lblNoOfURL.Text = listView1.Items.Count.ToString();
            }
        }
        //
        private void downFileWebClient()
        {
            string firstURI = txtbox_add.Text.Trim();
            if (firstURI.EndsWith("/"))
                urlfilter = firstURI.Remove((firstURI.Length - 1), 1);
            else
                urlfilter = txtbox_add.Text;
            if (urlfilter.StartsWith("http://"))
            {
                string strwww = urlfilter.Substring(7, 4);
                if (strwww != "www.")
                    urlfilter = urlfilter.Replace("http://", "http://www.");
            }
            else if (urlfilter.StartsWith("www."))
                urlfilter = urlfilter.Replace("www.", "http://www.");
            else
                urlfilter = urlfilter.Insert(0, "http://www.");
            //
            siteToDownLoad = urlfilter;

            string content = null;
            string trimStr = siteToDownLoad;
            // The crawl keeps only links whose scheme and host match this value.
            domainName = OriginalURL(trimStr.Trim());
            try
            {

                #region: Reading the start page :
                // The start page is read with a WebClient of its own and decoded before links are
                // searched.
                WebClient wc = new WebClient();
                Stream stream = wc.OpenRead(trimStr);
                StreamReader sr = new StreamReader(stream);
                content = sr.ReadToEnd();
                content = System.Web.HttpUtility.HtmlDecode(content);
                sr.Close();
                stream.Close();
                #endregion
                System.Diagnostics.Debug.WriteLine(trimStr + ": FIRST TIME");

                // Captures the href value after optional backslashes and an optional quote, up to
                // an optional quote followed by a backslash, "|", whitespace or ">". For <a
                // href="/about.html"> the captured value is "/about.html".
                string URLPattern = "<a.*?href\\s*=\\s*\\\\*[\"?|'?]{0,1}(?'href'.*?)[\"?|'?]{0,1}[\\\\|\\s|>]";
                Regex reg = new Regex(URLPattern, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
                MatchCollection matchesForLinks = reg.Matches(content, 0);
                string tempLink = null;
                foreach (Match matchesLink in matchesForLinks)
                {
                    try
                    {

                        tempLink = URLParsing(matchesLink.Groups["href"].Value.Trim(), trimStr.Trim());
                        tempLink = CheckWWW(tempLink);
                        System.Diagnostics.Debug.WriteLine(tempLink);
                        string localDomain = OriginalURL(tempLink);
                        //ADD LINK TO THE ARARY LIST BUT CHECK THAT IT HAS NOT BEEN ADDED
                        if ((linkAry.Contains(tempLink)) == false)
                        {
                            // Links to other hosts are skipped, so the crawl stays on the start
                            // site.
                            if (string.Compare(localDomain.Trim(), domainName.Trim(), true) == 0)
                            {
                                linkAry.Add(tempLink);
                                // Each kept link becomes an UnVisited row at once, so the list
                                // grows as links are found.
                                listView1.Items.Add(tempLink);
                                listView1.Items[listView1.Items.Count - 1].SubItems.Add("UnVisited");
                                listView1.Items[listView1.Items.Count - 1].SubItems.Add(" ");
                                listView1.Items[listView1.Items.Count - 1].SubItems.Add(" ");
                                lblNoOfURL.Text = listView1.Items.Count.ToString();
                            }
                        }
                    }
                    catch { }
                }

                // When the start page gave any links, filesDownLoads continues the crawl on this
                // same thread; what happens at the end of the crawl is left to FinallyCode.
                if (linkAry.Count > 0)
                {
                    filesDownLoads();
                    return;
                }
            }
            catch (Exception)
            {
            }
            // The start page could not be read or links to no page of its site: the crawl ends as Stop ends it.
            BeginInvoke((MethodInvoker)delegate { button3_Click(this, EventArgs.Empty); });

        }
        //
        string OriginalURL(string tempURLs)
        {
            string originalURL = "";
            int z = tempURLs.IndexOf("/", 8);
            if (z > 0)
            {
                originalURL = tempURLs.Substring(0, z);
            }
            else
            {
                originalURL = tempURLs;
            }
            return originalURL;
        }
        //
        //
        string URLParsing(string urlMain, string localFileName)
        {
            string retStr = "";
            if (urlMain.ToUpper().StartsWith("HTTP://"))
            {
                if (((!urlMain.Trim().ToLower().EndsWith("css")) && (!urlMain.Trim().ToLower().EndsWith("js"))) && ((!urlMain.Trim().ToLower().EndsWith("exe")) && (!urlMain.Trim().ToLower().EndsWith("pdf"))) && (((!urlMain.Trim().ToLower().EndsWith("doc")) && (!urlMain.Trim().ToLower().EndsWith("mp3"))) && ((!urlMain.Trim().ToLower().EndsWith("zip")) && (!urlMain.Trim().ToLower().EndsWith("jpg")))) && ((((!urlMain.Trim().ToLower().EndsWith("rar")) && (!urlMain.Trim().ToLower().EndsWith("gif"))) && ((urlMain.Trim().ToLower().IndexOf("mailto:") == -1))) == true))
                {
                    retStr = urlMain.Replace("http://", "");
                    if (retStr.IndexOf("www.") == -1)
                        retStr = "http://www." + retStr;
                    else
                        retStr = "http://" + retStr;
                }
                return retStr;
            }
            else
            {
                if (((!urlMain.Trim().ToLower().EndsWith("css")) && (!urlMain.Trim().ToLower().EndsWith("js"))) && ((!urlMain.Trim().ToLower().EndsWith("exe")) && (!urlMain.Trim().ToLower().EndsWith("pdf"))) && (((!urlMain.Trim().ToLower().EndsWith("doc")) && (!urlMain.Trim().ToLower().EndsWith("mp3"))) && ((!urlMain.Trim().ToLower().EndsWith("zip")) && (!urlMain.Trim().ToLower().EndsWith("jpg")))) && ((((!urlMain.Trim().ToLower().EndsWith("rar")) && (!urlMain.Trim().ToLower().EndsWith("gif"))) && ((urlMain.Trim().ToLower().IndexOf("mailto:") == -1))) == true))
                {
                    string URL = "";
                    localFileName = localFileName.Replace("http://", "");

                    int index_slash = localFileName.LastIndexOf("/");
                    if (index_slash > 0)
                    {
                        if (localFileName.IndexOf(".", index_slash) >= 0)
                            localFileName = localFileName.Remove(index_slash, localFileName.Length - index_slash);

                    }
                    if (localFileName.IndexOf("www") == -1)
                        localFileName = "http://www." + localFileName;
                    else
                        localFileName = "http://" + localFileName;

                    int ix = localFileName.IndexOf('/', 8);
                    if (ix > 1)
                        URL = localFileName.Substring(0, ix);
                    else
                        URL = localFileName;
                    if (urlMain.StartsWith("/"))
                        retStr = URL + urlMain;
                    else
                    {
                        if (urlMain.StartsWith(@"../../../"))
                        {
                            if (localFileName.EndsWith("/"))
                                localFileName = localFileName.Remove((localFileName.Length - 1), 1);
                            //Removing the "/"
                            int ix1 = localFileName.LastIndexOf("/");
                            // Each removal drops one trailing segment, and the check against 8
                            // keeps the host from being cut.
                            if (ix1 > 8)
                                localFileName = localFileName.Remove(ix1, (localFileName.Length - ix1));

                            ix1 = localFileName.LastIndexOf("/");
                            if (ix1 > 8)
                                localFileName = localFileName.Remove(ix1, (localFileName.Length - ix1));

                            ix1 = localFileName.LastIndexOf("/");
                            if (ix1 > 8)
                                localFileName = localFileName.Remove(ix1, (localFileName.Length - ix1));

                            ix1 = localFileName.LastIndexOf("/");
                            if (ix1 > 8)
                                localFileName = localFileName.Remove(ix1, (localFileName.Length - ix1));

                            retStr = localFileName + "/" + urlMain.Replace(@"../", "").Trim();
                            return retStr;
                        }
                        else if (urlMain.StartsWith(@"../../"))
                        {
                            if (localFileName.EndsWith("/"))
                                localFileName = localFileName.Remove((localFileName.Length - 1), 1);
                            //Removing the "/"
                            int ix1 = localFileName.LastIndexOf("/");
                            if (ix1 > 8)
                                localFileName = localFileName.Remove(ix1, (localFileName.Length - ix1));

                            ix1 = localFileName.LastIndexOf("/");
                            if (ix1 > 8)
                                localFileName = localFileName.Remove(ix1, (localFileName.Length - ix1));

                            retStr = localFileName + "/" + urlMain.Replace(@"../", "").Trim();
                            return retStr;
                        }
                        else if (urlMain.StartsWith(@"../"))
                        {
                            if (localFileName.EndsWith("/"))
                                localFileName = localFileName.Remove((localFileName.Length - 1), 1);
                            //Removing the "/"

                            int ix1 = localFileName.LastIndexOf("/");
                            if (ix1 > 8)
                                localFileName = localFileName.Remove(ix1, (localFileName.Length - ix1));

                            retStr = localFileName + "/" + urlMain.Replace(@"../", "").Trim();
                            return retStr;
                        }
                        else if (urlMain.StartsWith(@"./"))
                        {
                            retStr = localFileName + urlMain.Replace(@"./", "/");
                            return retStr;
                        }
                        else if (!urlMain.StartsWith("(") && !urlMain.ToLower().StartsWith("javascript") && !urlMain.ToLower().StartsWith("#"))
                            retStr = localFileName + "/" + urlMain;
                        else
                            retStr = localFileName;
                        return retStr;
                    }
                    return retStr;
                }
                return retStr;
            }
        }
        string CheckWWW(string strURL)
        {
            try
            {
                strURL = strURL.Replace("http://", "");
                if (strURL.StartsWith("www."))
                    strURL = "http://" + strURL;
                else
                    strURL = "http://www." + strURL;
            }
            catch
            {
            }
            return strURL;
        }

        /// <summary>
        /// Starts one downLoadFile thread per pending link, a second apart, at most ten per call.
        /// With 25 links, the first call starts links 0 to 9, and later calls from FinallyCode
        /// start the rest.
        /// </summary>
        public void filesDownLoads()
        {

            int i = 0;
            while (counterOfAryLinkIndex < linkAry.Count)
            {
                furtherLinksToCrawl = (string)linkAry[counterOfAryLinkIndex];
                downThd = new Thread(new ParameterizedThreadStart(downLoadFile));

                downThd.Start(furtherLinksToCrawl);

                // Names are the batch position 0 to 9 and are used nowhere else.
                downThd.Name = i.ToString();

                Interlocked.Increment(ref currentlyThreads);
                counterOfAryLinkIndex++;
                i++;
                // A full batch stops here with flgLink set, so FinallyCode may start the next
                // batch.
                if (i == 10)
                {
                    flgLink = true;
                    break;

                }
                else
                {
                    flgLink = false;
                    // Reaching the end of linkAry also sets flgLink, which lets FinallyCode either
                    // restart or finish.
                    if (counterOfAryLinkIndex == linkAry.Count)
                        flgLink = true;
                }
                Thread.Sleep(1000);

            }
        }
        //
        public void downLoadFile(object linkToCrawl)
        {
            // Runs on its own thread for one link: fetches the page, adds new same-host links as
            // UnVisited rows, and always ends in FinallyCode.
            string baseRoot = (string)linkToCrawl;
            string content = null;
            try
            {
                // Stop Crawling makes waiting threads end themselves; the abort still runs the
                // finally block below.
                if (flg_stop == 1)
                    Thread.CurrentThread.Abort();
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new System.Uri(baseRoot));
                // Redirects are not followed, so a redirecting page is read as its own response.
                // Each request may take up to 120 seconds.
                request.AllowAutoRedirect = false;
                request.Timeout = 120000;

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // Encoding.Default is the system's ANSI code page, whatever the page declares.
                System.Text.Encoding enc = System.Text.Encoding.Default;
                StreamReader sr = new StreamReader(response.GetResponseStream(), enc);
                content = sr.ReadToEnd();
                // decode any encoded html and make it plain  text...
                content = System.Web.HttpUtility.HtmlDecode(content);
                sr.Close();
                response.Close();
                System.Diagnostics.Debug.WriteLine(baseRoot + " :" + crawledPages);

                // now do the next part..
                // that is extracting of linksin page:
                // we want to insert each link in the  arrylist and list and the continue
                // with it.....
                string pattrenForLinks = "<a.*?href\\s*=\\s*\\\\*[\"?|'?]{0,1}(?'href'.*?)[\"?|'?]{0,1}[\\\\|\\s|>]";
                Regex reg = new Regex(pattrenForLinks, (RegexOptions.IgnoreCase | RegexOptions.Multiline));
                MatchCollection matchesForLinks = reg.Matches(content, 0);

                string tempLink = null;
                foreach (Match matchesLink in matchesForLinks)
                {
                    if (flg_stop == 1)
                        Thread.CurrentThread.Abort();
                    System.Diagnostics.Debug.WriteLine(matchesLink.Groups["href"].Value.Trim() + ": URLS : " + baseRoot);
                    // Resolves the link against the page it came from, not against the start page.
                    tempLink = URLParsing(matchesLink.Groups["href"].Value.Trim(), baseRoot.Trim());
                    tempLink = tempLink.Replace("http://", "");
                    int ind = tempLink.IndexOf("//");
                    if (ind > 0)
                        tempLink = tempLink.Replace("//", "/");
                    tempLink = CheckWWW(tempLink);
                    string localDomain = OriginalURL(tempLink);
                    //ADD LINK TO THE ARARY LIST BUT CHECK THAT IT HAS NOT BEEN ADDED
                    lock (linkAry)
                    if ((linkAry.Contains(tempLink)) == false)
                    {
                        // Only links on the start host are added, and each add happens under the
                        // linkAry lock, so two threads cannot both add the same link.
                        if (string.Compare(localDomain.Trim(), domainName.Trim(), true) == 0)
                        {
                            linkAry.Add(tempLink.Trim());
                            listView1.Items.Add(tempLink);

                            listView1.Items[listView1.Items.Count - 1].SubItems.Add("UnVisited");
                            listView1.Items[listView1.Items.Count - 1].SubItems.Add(" ");
                            listView1.Items[listView1.Items.Count - 1].SubItems.Add(" ");
                            lblNoOfURL.Text = listView1.Items.Count.ToString();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("MAIN EXCEPTION :"+Ex.Message);
            }
            finally
            {
                // Runs after success, failure or abort, so the running count always drops and the
                // crawl can finish.
                FinallyCode();
                this.button1.Enabled = true;
                this.bttn_delete.Enabled = true;
                this.bttn_posted.Enabled = true;
            }
        }
        //
        void FinallyCode()
        {
            // Bookkeeping after each page fetch: counts the page, then starts the next batch or,
            // once the last thread ends, saves the list and resets the controls.
            if(flgCnt!=0)
            {
                crawledPages++;
            }
            label2.Text = "0";
            label2.Text = crawledPages.ToString();

            Interlocked.Decrement(ref currentlyThreads);
            // Starts another batch when links are pending, the previous batch has finished
            // starting, and fewer than 3 threads are still running. Clearing flgLink first lets
            // only one finishing thread start it, e.g. when a batch of 10 drops to 2.
            if ((linkAry.Count > counterOfAryLinkIndex) && (flgLink == true) && (currentlyThreads < 3))
            {
                flgLink = false;
                Thread nextLinksThread = new Thread(new ThreadStart(filesDownLoads));
                Thread.Sleep(200);
                nextLinksThread.Start();

            }

            // The crawl is finished when every link has been handed out, the last batch has been
            // started and no download thread is left.
            if ((linkAry.Count <= counterOfAryLinkIndex) && (flgLink == true) && (currentlyThreads == 0))
            {

                Monitor.Enter(this);
                try
                {
                    int c = listView1.Items.Count;
                    if (c > 0)
                    {
                        // The project file is rewritten with every row marked UnVisited; " -- "
                        // with the trailing space reads back as time " " and an empty ping.
                        txtwriter = new StreamWriter(Application.StartupPath + "\\" + flag_openproject + ".txt");
                        for (int i = 0; i < c; i++)
                        {
                            txtwriter.WriteLine(listView1.Items[i].Text + "-_UnVisited_- -- ");

                        }
                        txtwriter.Close();
                    }

                }
                catch (Exception)
                {
                    if (txtwriter != null)
                        txtwriter.Close();

                }
                bttn_showurl.Enabled = true;
                bttn_start.Enabled = true;
                button3.Enabled = false;
                lbl_message.Text = "Ready for Crawling and Posting.";
                progressBar1.Value = 0;

                timer2.Stop();
                Monitor.Exit(this);
            }
        }

        #region: Thread Button Stop Code:
        /// <summary>
        /// Stop Crawling: aborts the crawl threads, sets the stop flag for the rest and restores
        /// the buttons.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (showThd != null && showThd.IsAlive)
                    showThd.Abort();
                if (thrFileDown != null && thrFileDown.IsAlive)
                    thrFileDown.Abort();
                if (linkThr != null && linkThr.IsAlive)
                    linkThr.Abort();
                // downThd holds only the most recently started download; the others see flg_stop
                // at their next check and abort themselves.
                if (downThd != null && downThd.IsAlive)
                    downThd.Abort();
                // Pages fetched after this point are no longer counted.
                flgCnt = 0;
                flg_stop = 1;
                progressBar1.Value = 0;
                timer2.Stop();
            }
            catch (Exception Ex)
            {
                System.Diagnostics.Debug.WriteLine("Stop Button " + Ex.Message);
            }
            finally
            {
                try
                {
                lbl_message.Text = "Ready for Crawling and Posting.";
                button1.Enabled = true;
                bttn_showurl.Enabled = true;
                bttn_close.Enabled = true;
                bttn_delete.Enabled = true;
                bttn_posted.Enabled = true;
                bttn_start.Enabled = true;
                button3.Enabled = false;
                    // The aborts are repeated after the controls are reset.
                    if (showThd != null && showThd.IsAlive)
                        showThd.Abort();
                    if (thrFileDown != null && thrFileDown.IsAlive)
                        thrFileDown.Abort();
                    if (linkThr != null && linkThr.IsAlive)
                        linkThr.Abort();
                    if (downThd != null && downThd.IsAlive)
                        downThd.Abort();
                }
                catch
                {
                }
                       
            }
        }
        #endregion

        /// <summary>
        /// Runs every second and drives the status display from tmr.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {
            // Posting (0): the bar wraps from 100 to 0 and then climbs by 10, so one cycle takes
            // ten seconds.
            if (tmr == 0)
            {	if (progressBar1.Value >= progressBar1.Maximum)
                    progressBar1.Value = 0;
                lbl_message.Text = "Posting and Pinging untill all pages are done.";
                     progressBar1.Value += progressBar1.Step;
                     progressBar1.Enabled = true;
                     progressBar1.Show();
               
            }
            else if (tmr == 1)
            {
                // Waiting (1): the bar is cleared and the waiting message is shown.
                progressBar1.Value = 0;
                lbl_message.Text = "Waiting for next time interval to start Posting and Pinging.";
            }
            else if (tmr == 2)
            {
              
                
               	// Crawling (2): the bar cycles and the message set by LabelsChange stays.
               	if (progressBar1.Value >= progressBar1.Maximum)
                    progressBar1.Value = 0;
                    progressBar1.Value += progressBar1.Step;
                     progressBar1.Enabled = true;
                     progressBar1.Show();
            }
        }

        private void urlrecord_Closed(object sender, System.EventArgs e)
        {
            // Stops all worker threads, then removes the entries equal to this project's name from
            // frmMain.link_openproject.
            OnCloseCall();
            try
            {
                for (int i = 0; i < frmMain.link_openproject.Count; i++)
                {
                    if ((string)frmMain.link_openproject[i] == flag_openproject)
                        frmMain.link_openproject.RemoveAt(i);
                }
            }
            catch
            { }
            
      
            base.Dispose();
        }
        /// <summary>
        /// Aborts every posting and crawl thread and closes the shared writer; both OnClosing and
        /// the Closed handler call it.
        /// </summary>
        private void OnCloseCall()
        {
            try
            {
                if (bttnstart_thread != null && bttnstart_thread.IsAlive)
                    bttnstart_thread.Abort();
                if (thrBlogger != null && thrBlogger.IsAlive)
                    thrBlogger.Abort();
                if (thrPress != null && thrPress.IsAlive)
                    thrPress.Abort();
            }
            catch
            {
            }
            if (txtwriter != null)
                txtwriter.Close();
            if (thrBlogger != null && thrBlogger.IsAlive)
                thrBlogger.Abort();
            if (thrPress != null && thrPress.IsAlive)
                thrPress.Abort();
            if (showThd != null && showThd.IsAlive)
                showThd.Abort();
            if (thrFileDown != null && thrFileDown.IsAlive)
                thrFileDown.Abort();
            if (linkThr != null && linkThr.IsAlive)
                linkThr.Abort();
            if (downThd != null && downThd.IsAlive)
                downThd.Abort();
        }

        /// <summary>
        /// Save URLs: writes only the addresses, one per line, to a file the user picks, without
        /// their statuses.
        /// </summary>
        private void button4_Click_2(object sender, System.EventArgs e)
        {
            SaveFileDialog savefil = new SaveFileDialog();
            savefil.Title = "Where you want to save these URLs";
            savefil.Filter = "(*.txt)|*.txt";
            savefil.InitialDirectory = "c:";
            savefil.ShowDialog();
            // A cancelled dialog leaves FileNames empty and nothing is written.
            if (savefil.FileNames.Length > 0)
            {
                button4.Enabled = false;
                // Holds the same form lock as delete and crawl completion while the writer is in
                // use.
                Monitor.Enter(this);
                if (listView1.Items.Count > 0)
                {
                    txtwriter = new StreamWriter(savefil.FileName);
                    for (int i = 0; i < listView1.Items.Count; i++)
                    {
                        txtwriter.WriteLine(listView1.Items[i].Text);
                    }
                    txtwriter.Close();
                }
                button4.Enabled = true;
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Closing is cancelled while crawl threads are still running, but threads are aborted and
        /// the list is saved in either case.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {

            if (currentlyThreads > 0)
                e.Cancel = true;
            OnCloseCall();
            try
            {
                if (listView1.Items.Count > 0)
                {
                                     txtwriter = new StreamWriter(Application.StartupPath + "\\" + flag_openproject + ".txt");
                    for (int i = 0; i <= listView1.Items.Count - 1; i++)
                    {
                        try
                        {
                            txtwriter.WriteLine(listView1.Items[i].Text + "-_" + listView1.Items[i].SubItems[1].Text + "_-" + listView1.Items[i].SubItems[2].Text + "--" + listView1.Items[i].SubItems[3].Text);
                        }
                        catch (Exception exx)
                        {
                            // A row missing a column is logged and skipped, so the rest of the
                            // list is still saved.
                            System.Diagnostics.Debug.WriteLine(exx.Message + " " + i + " " + listView1.Items[i].Text);
                        }
                    }
                    txtwriter.Close();
                }
            }
            catch (Exception Ex)
            {
                System.Diagnostics.Debug.WriteLine(Ex.Message);
                if (txtwriter != null)
                    txtwriter.Close();

            }
            finally
            {
                OnCloseCall();
                // The window is hidden even when the close was cancelled.
                this.Hide();
            }
        }


    }
    #endregion

        
}
