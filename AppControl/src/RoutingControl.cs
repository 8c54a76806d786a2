/*
 * Turns a row of toggle buttons into a route: setting InputNum loads the first input labels into
 * the button list, and each click rebuilds RouteList from the checked buttons, writes the route
 * into the top label as an arrow chain, then raises ButtonClick. Checked flags are read by
 * position, so flag i stands for _inlist[i].
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using AppHelper;
namespace AppControl
{
    /// <summary>
    /// 路由控制器
    /// </summary>
    public class RoutingControl : UserControl, IText
    {
        /// <summary>
        /// Master list of sixteen labels; InputNum takes a prefix of it, so it must stay between 0
        /// and 16.
        /// </summary>
        private List<string> _allInputs = new List<string>() { 
            "输入1", "输入2", "输入3", "输入4",
            "输入5", "输入6", "输入7", "输入8",
            "输入9", "输入10", "输入11", "输入12",
            "输入13", "输入14", "输入15", "输入16"
            };

        /// <summary>
        /// Rebuilt in place by the constructor and on every InputNum change, and bound as the button
        /// list's data source.
        /// </summary>
        private List<string> _inlist = new List<string>();
        private string _outPutText;
        private string _outputName = "自定义输出";
        /// <summary>
        /// The same instance RouteList returns; the click handler clears and refills it, so callers
        /// holding it see each new route.
        /// </summary>
        private List<string> _routeList = new List<string>();
        private int _inputNum = 8;
        private IContainer components = null;
        private Label lbl_Output;
        private Label label1;
        private MyButtonList btn_Inlist;
        public RoutingControl()
        {
            InitializeComponent();
            Inlit();
        }
        /// <summary>
        /// 标签固定文本
        /// </summary>
        [Category("附加属性")]
        [Description("标签固定文本")]
        [DefaultValue("")]
        public string OutPutText
        {
            get { return _outPutText; }
            set { _outPutText = value; }
        }
        /// <summary>
        /// 输出通道名称
        /// </summary>
        [Category("附加属性")]
        [Description("输出通道名称")]
        [DefaultValue("")]
        public string OutputName
        {
            get { return _outputName; }
            set { _outputName = value; }
        }  
        /// <summary>
        /// 返回路由结果
        /// </summary>
        [Category("附加属性")]
        [Description("返回路由结果")]
        [DefaultValue(typeof(List<string>))]
        public List<string> RouteList
        {
            get { return _routeList; }
            set { _routeList = value; }
        }
        [Category("附加属性")]
        [Description("返回路由结果")]
        [DefaultValue(8)]
        public int InputNum
        {
            get { return _inputNum; }
            set 
            { 
                _inputNum = value;
                // Runs on every assignment, including the designer's, and rebuilds the buttons; a
                // negative value leaves them empty.
                Inlit();

            }
        }
        [Category("附加属性")]
        [Description("按钮列表")]
        public MyButtonList ButtonList
        {
            get { return btn_Inlist; }
        }
        /// <summary>
        /// 输入按钮初始化
        /// </summary>
        private void Inlit()
        {
            // Clearing first stops a repeated call from appending a second copy of the labels.
            _inlist.Clear();
            for (int i = 0; i < _inputNum; i++)
            {
                _inlist.Add(_allInputs[i]);
            }

            btn_Inlist.DataSource = _inlist;
        }
        [Category("附加属性")]
        [Description("单击单个按钮时触发")]
        public event EventHandler ButtonClick;
        //输入按钮单击触发
        private void btn_Inlist_ButtonClick(object sender, EventArgs e)
        {
            _routeList.Clear();

            // The loop follows the checked-flag count, which matches _inlist only because the
            // buttons were built from it.
            for (int i = 0; i < btn_Inlist.ButtonChecked.Count; i++)
            {
                if (btn_Inlist.ButtonChecked[i])
                { _routeList.Add(_inlist[i]); }
            }

            // Example: with OutputName X, the first and third buttons checked and OutPutText Y,
            // the label reads "X→输入1→输入3→Y"; with nothing checked it reads "X→Y".
            lbl_Output.Text = _outputName;
            foreach (var item in _routeList)
            {
                lbl_Output.Text += "→" + item;
            }
            lbl_Output.Text += "→" + _outPutText;

            // Raised only after RouteList and the label are updated, so listeners can read them.
            // The button list's own sender and arguments are passed on.
            if (ButtonClick != null)
                ButtonClick(sender, e);
        }
        /// <summary>
        /// 获取标签文本
        /// </summary>
        /// <returns></returns>
        public string GetLableText()
        {
            // Returns only the output name, not the arrow text shown in the label.
            return _outputName;
        }
        /// <summary>
        /// 设置标签文本
        /// </summary>
        /// <param name="NameAndTexts"></param>
        public void SetLableText(string NameAndTexts)
        {
            // Null leaves the name unchanged, and the label shows a new name only after the next
            // button click.
            if (NameAndTexts != null)
                _outputName = NameAndTexts;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Places the route label at the top and the button list below it, and subscribes the click
        /// handler that builds the route.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Output = new Label();
            this.label1 = new Label();
            this.btn_Inlist = new MyButtonList();
            this.SuspendLayout();
            // 
            // lbl_Output
            // 
            this.lbl_Output.AutoSize = true;
            this.lbl_Output.Location = new Point(3, 3);
            this.lbl_Output.Name = "lbl_Output";
            this.lbl_Output.Size = new Size(0, 12);
            this.lbl_Output.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 12);
            this.label1.TabIndex = 1;
            // 
            // btn_Inlist
            // 
            this.btn_Inlist.Location = new Point(3, 40);
            this.btn_Inlist.Name = "btn_Inlist";
            this.btn_Inlist.TabIndex = 2;
            this.btn_Inlist.MutiSelect = true;
            this.btn_Inlist.ButtonClick += new EventHandler(this.btn_Inlist_ButtonClick);
            // 
            // RoutingControl
            // 
            this.Controls.Add(this.btn_Inlist);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_Output);
            this.Name = "RoutingControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
