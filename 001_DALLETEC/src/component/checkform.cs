/*
 * Validates form inputs on the server and writes browser script that runs the same kind of check
 * before a postback. On Init the control adds itself to the page's Validators list, and on Unload
 * it removes itself. When the page validates, Validate runs MyIsVaild, which walks the control
 * tree, reads each input's usage, exp and tip attributes, tests the value against a regex and
 * numbers the failure messages. ShowMessage then puts that text into the child label built in
 * CreateChildControls, or registers an alert script. Display settings live in ViewState, while the
 * message text and the result live in fields for one request.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace DALLETEC.component
{
    /// <summary>
    /// 对WebControl处理输入验证。不支持无 Form的页面。
    /// </summary>
    public enum eShowWay
    {
        /// <summary>
        /// Auto sends alert = 0 to the client object; on the server it shows messages in the label,
        /// as Span does.
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Alert makes AddMessage escape each message for JavaScript, and ShowMessage register an
        /// alert script instead of showing the label.
        /// </summary>
        Alert = 1,
        /// <summary>
        /// Span sends alert = 2 and also calls setup with the control's ClientID on the client
        /// object.
        /// </summary>
        Span = 2,
    }
    /// <summary>
    /// All keeps testing after a failure and lists every message; One stops MyIsVaild at the first
    /// failure.
    /// </summary>
    public enum eShowStyle
    {
        All = 0,
        One = 1
    }

    /// <summary>
    /// Supplies the visual designer with a red placeholder span that uses the control's appearance
    /// properties instead of running the real rendering.
    /// </summary>
    public class checkformDesigner : System.Web.UI.Design.ControlDesigner
    {
        public override string GetDesignTimeHtml()
        {
            checkform c = (checkform) this.Component;
            
            // ForeColor becomes "#" plus the hex of its ARGB int, alpha included, so opaque red
            // (-65536) is written as #FFFF0000.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,"<span id=\"{0}\" style=\"width:{1};height:{2};color:red;border-color:{3};border-width:{4};background-color:{5};color:{6};font-size:{7};\" class=\"{8}\">"+
                                "<b><FONT COLOR =#FF0000>CheckForm V1.0-{0}</FONT></b></span>"    
                                , c.ID,c.Width,c.Height,c.BorderColor,c.BorderWidth,c.BackColor,"#" + c.ForeColor.ToArgb().ToString("X"),c.Font.Size,c.CssClass);
        }
    }
    
    /// <summary>
    /// The designer is bound by type name. ParseChildren(false) makes nested markup parse as child
    /// controls rather than as property values.
    /// </summary>
    [Designer("DALLETEC.component.checkformDesigner"),
    ParseChildren(false)]
    public class checkform : System.Web.UI.WebControls.WebControl, IPostBackDataHandler, IValidator
    {
        /// <summary>
        /// Accumulates the numbered error text of the current validation run: AddMessage appends,
        /// ClearMessage resets and ShowMessage reads it.
        /// </summary>
        private string _message = "";
        private bool isValid = true;

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Description("Error Message")]
        public string ErrorMessage
        {
            // Stored in ViewState so it survives postbacks; an unset entry reads as an empty
            // string rather than null.
            get
            {
                string o = (string) ViewState["ErrorMessage"];
                return ((o == null) ? string.Empty : o);
            }
            set
            {
                ViewState["ErrorMessage"] = value;
            }
        }

        /// <summary>
        /// Kept in a plain field, not ViewState, so it only holds the result of the Validate call
        /// in the current request; true when the page validates another group and does not call it.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        /// <summary>
        /// IValidator entry point that the page calls while it validates. Besides setting IsValid,
        /// it also fills and shows the message label or alert.
        /// </summary>
        public void Validate()
        {
            IsValid = MyIsVaild();       
           
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(eShowWay.Auto)]
        public eShowWay ShowWay
        {
            get
            {
                // IsNull supplies Auto when ViewState has no entry, and the boxed value is cast
                // back to the enum.
                return (eShowWay) IsNull(ViewState["ShowWay"], eShowWay.Auto);
            }
            set
            {
                ViewState["ShowWay"] = value;
            }
        }

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(eShowStyle.One)]
        public eShowStyle ShowStyle
        {
            get
            {
                return (eShowStyle)IsNull(ViewState["ShowStyle"], eShowStyle.One);
            }
            set
            {
                ViewState["ShowStyle"] = value;
            }
        
        }

        [Bindable(true),
        DefaultValue(true),
        Category("Appearance")]
        public bool KeyCheck
        {
            get
            {
                // Defaults to true; while true, Render adds a keyCheck() call to the client
                // object.
                return (bool) IsNull(ViewState["KeyCheck"], true);
            }
            set
            {
                ViewState["KeyCheck"] = value;
            }
        }        

        /// <summary>
        /// Lets the property getters return a default for an empty ViewState slot without writing
        /// that default into ViewState.
        /// </summary>
        private object IsNull(object valueToCheck, object replacementValue)
        {
            return ((valueToCheck == null) ? replacementValue: valueToCheck);
        }       

        /// <summary>
        /// Returns true for Internet Explorer 5.5 or later on Win32, or for a Gecko browser whose
        /// build date in the user agent is 20030210 or later.
        /// </summary>
        public bool CheckBrowserCompatibility()
        {
            HttpBrowserCapabilities bc;
            bool isSupportedIE;

            bc = Page.Request.Browser;
            // The compare is case-sensitive, so Browser must be exactly "IE". Version 5.5 gives
            // MajorVersion 5 and MinorVersion 0.5 and passes; 5.0 gives MinorVersion 0 and fails.
            isSupportedIE = ((((string.Compare(bc.Browser, "IE", false) == 0) && ((bc.MajorVersion >= 6) || ((bc.MajorVersion == 5) && ((bc.MinorVersion >= 0.5))))) && bc.Win32));
            if (isSupportedIE)
            {
                return true;
            }
            // The lookbehind captures only the eight digits after "Gecko/": "Gecko/20030624"
            // yields 20030624, which is at least 20030210, so the method returns true.
            Match geckoDate = Regex.Match(Page.Request.UserAgent, @"(?<=Gecko/)\d{8}");
            return (geckoDate.Success && (int.Parse(geckoDate.Value, System.Globalization.CultureInfo.InvariantCulture) >= 20030210));
        }        
       

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Registering in Page.Validators is what makes the page call Validate on this control;
            // Page must already be set at Init.
            this.Page.Validators.Add(this);            
        }

        protected override void OnUnload(EventArgs e)
        {
            // Page can be null during unload, so removal from Validators is guarded.
            if (this.Page != null)
            {
                this.Page.Validators.Remove(this);
            }
            base.OnUnload(e);
        }

        protected override void CreateChildControls()
        {
            // Builds the label that later carries the error text, copying the control's size,
            // class and font settings onto it.
            Label lb = new Label();
            lb.Text = _message;
            lb.Width = Width;
            lb.Height = Height;
            lb.CssClass = CssClass;
            // ShowMessage finds the label again through FindControl with this exact string, so the
            // two must stay the same.
            lb.ID = this.ClientID + "__divErrorMessage";
            lb.ForeColor = ForeColor;
            lb.Font.Size = Font.Size;
            lb.Font.Bold = Font.Bold;
            lb.Font.Italic = Font.Italic;
            lb.Font.Overline = Font.Overline;
            lb.Font.Strikeout = Font.Strikeout;
            lb.Font.Underline = Font.Underline;
            Controls.Add(lb);            
           
            base.CreateChildControls();       

          
        }

        protected override void OnLoad(EventArgs e) 
        {
            // Builds the label during Load so it already exists when a later Validate call reaches
            // ShowMessage.
            EnsureChildControls();
            base.OnLoad(e);
        }


        protected override void Render(HtmlTextWriter output)
        {
            // The base call writes the control's own tag with its children, including the message
            // label, before the scripts.
            base.Render(output);

            // The relative src resolves against the page's folder. The handler in this document
            // writes the embedded script only when the requested file name is checkform.
            output.Write("<script language='javascript' src='checkform.ashx'></script>\n");
            
            output.Write("<script language='javascript'>\n");
            output.Write("<!--\n");
            // If the external script failed to load, CLASS_CHECK is not a function and none of the
            // block runs, so the page keeps its usual __doPostBack.
            output.Write("if(typeof(CLASS_CHECK)=='function'){\n\n");
            
            // Naming the variable after ClientID gives each checkform on a page its own client
            // object.
            output.Write("\tvar\t" + this.ClientID + "__check = new CLASS_CHECK();\n");
            if (this.KeyCheck)
            {
                output.Write("\t\t" + this.ClientID + "__check.keyCheck();\n");
            }
            switch(this.ShowStyle)
            {
                case eShowStyle.All:
                    output.Write("\t\t" + this.ClientID + "__check.showAll=true;\n");
                    break;
                case eShowStyle.One:
                    output.Write("\t\t" + this.ClientID + "__check.showAll=false;\n");
                    break;
            }
            // The numbers written here equal the eShowWay values: Auto 0, Alert 1, Span 2.
            switch(this.ShowWay)
            {
                case eShowWay.Auto:
                    output.Write("\t\t" + this.ClientID + "__check.alert = 0;\n");
                    break;
                case eShowWay.Alert:
                    output.Write("\t\t" + this.ClientID + "__check.alert = 1;\n");
                    break;
                case eShowWay.Span:
                    output.Write("\t\t" + this.ClientID + "__check.alert = 2;\n");
                    output.Write("\t\t" + this.ClientID + "__check.setup('" + this.ClientID + "');");
                    break;
            }

            ///有Form标签的使用以下代码


            output.Write("\n" + "\tfunction __doPostBack_Ex(eventTarget, eventArgument){\n\n");
            // Both branches pick document.forms[0], so the first form on the page is always the
            // one submitted.
            output.Write("\t\tvar theform; \n");
            output.Write("\t\tif (window.navigator.appName.toLowerCase().indexOf(\"netscape\") > -1) {\n");
            output.Write("\t\t\ttheform = document.forms[0];\n ");
            output.Write("\t\t}else{\n");
            output.Write("\t\t\ttheform = document.forms[0];\n");
            output.Write("\t\t}\n");
            output.Write("\t\tif(!theform.__EVENTTARGET){\n");
            // The HTML-string form of createElement works in old Internet Explorer. Other browsers
            // throw there, and the catch builds the hidden input the standard way.
            output.Write("\t\t\tvar e; try{ e = document.createElement(\"<input type='hidden' name='__EVENTTARGET'>\"); }catch(x){ e = document.createElement(\"input\"); e.type = \"hidden\"; e.name = \"__EVENTTARGET\"; } theform.appendChild(e);\n");
            output.Write("\t\t}\n");
            output.Write("\t\tif(!theform.__EVENTARGUMENT){\n");
            output.Write("\t\t\tvar e; try{ e = document.createElement(\"<input type='hidden' name='__EVENTARGUMENT'>\"); }catch(x){ e = document.createElement(\"input\"); e.type = \"hidden\"; e.name = \"__EVENTARGUMENT\"; } theform.appendChild(e);\n");
            output.Write("\t\t} \n");

            // Each "$" in the target becomes ":", so "grid$ctl02$btn" is posted as
            // "grid:ctl02:btn".
            output.Write("\t\ttheform.__EVENTTARGET.value = eventTarget.split(\"$\").join(\":\"); \n");
            output.Write("\t\ttheform.__EVENTARGUMENT.value = eventArgument; \n");

            // A form onsubmit that returns false stops the postback, and one that does not submits
            // at once. Without one the script validates first.
            output.Write("\t\t\tif ((typeof(theform.onsubmit) == \"function\") && theform.onsubmit()==false){ \n");
            output.Write("\t\t}else if (typeof(theform.onsubmit) == \"function\"){ \n");
            output.Write("\t\t\ttheform.submit(); \n");
            output.Write("\t\t}else{\n");
            // Looks up the element that started the postback; a check="false" attribute on it, in
            // any letter case, submits without client validation.
            output.Write("\t\t\tvar o = document.getElementById(eventTarget);\n");
            output.Write("\t\t\tvar check;\n\n");
            output.Write("\t\t\tif(typeof(o)!=\"undefined\"&&o!=null)\n");
            output.Write("\t\t\t{\n");
            output.Write("\t\t\t\tcheck = o.getAttribute(\"check\");\n");
            output.Write("\t\t\t}\n");
            output.Write("\t\t\tif(typeof(check)!=\"undefined\"&&check!=null&&check.toLowerCase()==\"false\"){\n");
            output.Write("\t\t\t\ttheform.submit(); \n");
            output.Write("\t\t\t}else{\n");
            // When no check object exists, the form is submitted without validation; when
            // checkForm returns false, nothing is submitted.
            output.Write("\t\t\t\tif(typeof(" + this.ClientID + "__check)!=\"undefined\"){\n");
            output.Write("\t\t\t\t\tif(" + this.ClientID + "__check.checkForm(theform)){\n");
            output.Write("\t\t\t\t\t\ttheform.submit(); \n");
            output.Write("\t\t\t\t\t}\n");
            output.Write("\t\t\t\t}else{\n");
            output.Write("\t\t\t\t\ttheform.submit();\n");
            output.Write("\t\t\t\t}\n");
            output.Write("\t\t\t}\n");
            output.Write("\t\t}\n");
            output.Write("\t}\n");

            // Declares __doPostBack so postbacks from the page's controls go through
            // __doPostBack_Ex and its validation step.
            output.Write("\tfunction __doPostBack(eventTarget, eventArgument){ \n");
            output.Write("\t\t__doPostBack_Ex(eventTarget, eventArgument); \n");
            output.Write("\t}\n");
            output.Write("}\n");

            output.Write("//-->\n");
            output.Write("</script>\n");

        }      

        /// <summary>
        /// Builds a table of usage names to patterns and another of default messages, finds the
        /// form, collects the input controls and tests each one. It returns false if any test
        /// failed and true otherwise, including when the page has no form.
        /// </summary>
        private bool MyIsVaild()
        {
            Hashtable ht = new Hashtable();
            
            bool b = true;
            int index = 1;

            // Optional sign and digits only: "+12" and "-3" pass, "1.5" fails.
            ht.Add("int","^([+-]?)\\d+$");
            ht.Add("int+","^([+]?)\\d+$");
            ht.Add("int-","^-\\d+$");
            // Needs at least one digit after any dot: ".5", "3.14" and "7" pass, "5." fails.
            ht.Add("num","^([+-]?)\\d*\\.?\\d+$");
            ht.Add("num+","^([+]?)\\d*\\.?\\d+$");
            ht.Add("num-","^-\\d*\\.?\\d+$");
            // Unlike num, the dot is required: "3" fails, "3.0" passes.
            ht.Add("float","^([+-]?)\\d*\\.\\d+$");
            ht.Add("float+","^([+]?)\\d*\\.\\d+$");
            ht.Add("float-","^-\\d*\\.\\d+$");
            ht.Add("email","^\\w+((-\\w+)|(\\.\\w+))*\\@[A-Za-z0-9]+((\\.|-)[A-Za-z0-9]+)*\\.[A-Za-z0-9]+$");
            ht.Add("color","^#[a-fA-F0-9]{6}$");
            ht.Add("url","^http[s]?:\\/\\/([\\w-]+\\.)+[\\w-]+([\\w\\-./?%&=]*)?$");

            ht.Add("chinese","^[\\u4E00-\\u9FA5\\uF900-\\uFA2D]+$");
            ht.Add("ascii","^[\\x00-\\xFF]+$");
            // Exactly six digits.
            ht.Add("zipcode","^\\d{6}$");            

            // An optional leading 0, then "13" and nine more digits, so "13912345678" passes.
            ht.Add("mobile","^0{0,1}13[0-9]{9}$");

            ht.Add("ip4","^((25[0-5]|2[0-4]\\d|[01]?\\d?\\d)\\.){3}(25[0-5]|2[0-4]\\d|[01]?\\d?\\d)$");
            
            // Unanchored, so one non-space character anywhere is enough: " a " passes, while ""
            // and "   " fail.
            ht.Add("notempty","[^ ]+");            
            // Only the extension is tested, and the Regex is built without options, so ".JPG"
            // fails while ".jpg" passes.
            ht.Add("picture","(.*)\\.(jpg|bmp|gif|ico|pcx|jpeg|tif|png|raw|tga)$");
            ht.Add("rar","(.*)\\.(rar|zip|7zip|tgz)$");
            
            // A year of two to four digits with optional separators. Months 4, 6, 9 and 11 allow
            // day 30, months 1, 3, 5, 7, 8, 10 and 12 allow 31, and month 2 allows up to 29
            // without any leap-year test.
            ht.Add("date","^\\d{2,4}[\\/\\-]?((((0?[13578])|(1[02]))[\\/|\\-]?((0?[1-9]|[0-2][0-9])|(3[01])))|(((0?[469])|(11))[\\/|\\-]?((0?[1-9]|[0-2][0-9])|(30)))|(0?[2][\\/\\-]?(0?[1-9]|[0-2][0-9])))$");
            // Hour 0–23, then one or two groups of ":" or "." followed by 00–59: "9:05" and
            // "23.59.59" pass, "24:00" fails.
            ht.Add("time","^(20|21|22|23|[01]\\d|\\d)(([:.][0-5]\\d){1,2})$");            
            
            // Default tip for each usage, used when a control has no tip attribute; its keys match
            // the pattern table.
            Hashtable htMessage = new Hashtable();
            htMessage.Add("int","Please input integer");
            htMessage.Add("int+","Please input positive integer");
            htMessage.Add("int-","Please input negative integer");
            htMessage.Add("num","Please input number");
            htMessage.Add("num+","Please input positive number");
            htMessage.Add("num-","Please input negative number");
            htMessage.Add("float","Please input float number");
            htMessage.Add("float+","Please input positive float number");
            htMessage.Add("float-","Please input negative float number");
            htMessage.Add("email","Please input email");
            htMessage.Add("color","^Please input color");
            htMessage.Add("url","^Please input url");
            htMessage.Add("chinese","Please input Chinese");
            htMessage.Add("ascii","^Please input ASCII");
            htMessage.Add("zipcode","Please input zipcode");
            htMessage.Add("mobile","Please input mobile number");
            htMessage.Add("ip4","Please input IP4 Address");
            htMessage.Add("notempty","Can't be empty");
            htMessage.Add("picture","Please input picture");
            htMessage.Add("rar","Please input RAR file");
            htMessage.Add("date","Please input Date");
            htMessage.Add("time","Please input Time");

            // Only the page's direct children are searched for the form. If none is found, no
            // control is tested, no message is shown and true is returned.
            HtmlForm fm = null;

            // Clearing first keeps messages from one Validate call out of the next.
            this.ClearMessage();

            foreach(Control c in this.Page.Controls)
            {
                if(c is HtmlForm)
                {
                    fm = (HtmlForm) c;
                    break;
                }
            }
            if (fm !=null)
            {
                ArrayList al = new ArrayList();
                // Collects from the whole page tree, not just the form, in depth-first document
                // order, which sets the message order.
                GetControls(this.Page,al);

                for(int i=0;i<al.Count;i++)
                {
                    Control c = (Control) al[i];

                    string usage = "" ;
                    string exp = "" ;
                    string tip = "" ;
                    bool bDo = false ;
                    string sValue = "" ;

                    // A missing attribute comes back as an empty string.
                    usage = GetAttributeValue(c,"usage");
                    exp = GetAttributeValue(c,"exp");
                    tip = GetAttributeValue(c,"tip");

                    if(c is TextBox)
                    {
                        TextBox tb = (TextBox) c;
                        bDo = tb.Enabled;
                        sValue = tb.Text;
                    }
                    if(c is DropDownList)
                    {
                        DropDownList dl = (DropDownList) c;
                        bDo = dl.Enabled;
                        // List controls add one "0" per selected item, so the value's length is
                        // the selection count: none gives "", two give "00", and notempty then
                        // means "something selected".
                        for(int j=0;j< dl.Items.Count;j++)
                        {
                            if(dl.Items[j].Selected)
                            {                                
                                sValue += "0";
                            }
                        }

                    }
                    if(c is ListBox)
                    {
                        ListBox lb = (ListBox) c;
                        bDo = lb.Enabled;
                        for(int j=0;j< lb.Items.Count;j++)
                        {
                            if(lb.Items[j].Selected)
                            {
                                sValue += "0";
                            }
                        }

                    }

                    if(c is RadioButtonList)
                    {
                        RadioButtonList rbl = (RadioButtonList) c;
                        bDo = rbl.Enabled;
                        for(int j=0;j< rbl.Items.Count;j++)
                        {
                            if(rbl.Items[j].Selected)
                            {
                                sValue += "0";
                            }
                        }
                    }
                    if(c is CheckBoxList)
                    {
                        CheckBoxList cbl = (CheckBoxList) c;
                        bDo = cbl.Enabled;
                        for(int j=0;j< cbl.Items.Count;j++)
                        {
                            if(cbl.Items[j].Selected)
                            {
                                sValue += "0";
                            }
                        }
                    } 
         
                    if(c is HtmlInputFile)
                    {
                        HtmlInputFile f = (HtmlInputFile) c;
                        sValue = f.Value;
                        bDo = !f.Disabled;
                    }
                    if(c is HtmlInputText)
                    {
                        HtmlInputText t = (HtmlInputText) c;
                        sValue = t.Value;
                        bDo = !t.Disabled;
                    }

                    // HtmlSelect concatenates the selected item values instead: selected "a" and
                    // "b" give "ab".
                    if(c is HtmlSelect)
                    {
                        HtmlSelect sc = (HtmlSelect) c;
                        for(int j=0;j< sc.Items.Count;j++)
                        {
                            if(sc.Items[j].Selected)
                            {
                                sValue += sc.Items[j].Value;
                            }
                        }
                        bDo = !sc.Disabled;
                    }
                    if(c is HtmlTextArea)
                    {
                        HtmlTextArea ta = (HtmlTextArea) c;
                        sValue = ta.Value;
                        bDo = !ta.Disabled;
                    }
                    

                    // Disabled controls are skipped entirely, whatever their attributes say.
                    if (bDo)
                    {
                        bool bEmpty = false ;
                        // A leading "^" makes the field optional, but only when the rest is a
                        // known usage: with "^email", "" is skipped and "x" is still tested as an
                        // email.
                        if ( usage.StartsWith("^"))
                        {
                            // With usage "^" alone, Substring(1) is "", which is not a key, so
                            // usage stays "^" and the exp attribute is used.
                            if(usage.Length > 1 & ht.ContainsKey(usage.Substring(1)))
                            {
                                usage= usage.Substring(1);
                                bEmpty = true;
                            }


                        }
                        // A known usage replaces any exp attribute, while a tip attribute still
                        // overrides the default message; an unknown usage leaves the exp attribute
                        // in effect.
                        if(usage.Length > 0 & ht.ContainsKey(usage))
                        {
                            exp = ht[usage].ToString();
                            if(tip.Length ==0)
                            {
                                tip = htMessage[usage].ToString();
                            }
                        }
                        if(bEmpty)
                        {
                            if(sValue.Length ==0)
                            {
                                continue;
                            }
                        }



                        // A control with neither a known usage nor an exp attribute is not tested.
                        if(exp.Length >0)
                        {
                            // Built without options, so every pattern here matches
                            // case-sensitively.
                            Regex r = new Regex(exp); 

                        
                            if(! r.IsMatch(sValue))
                            {
                                this.AddMessage(tip,index);
                                index ++;
                                b= false;
                                // The break leaves the loop over controls, so later controls are
                                // not tested and only one message is listed.
                                if(this.ShowStyle == eShowStyle.One)
                                {
                                    break;
                                }
                            }
                        }
                    }

                }

                // Runs after every pass through a page with a form, including one with no
                // failures, so the label text is always reset.
                this.ShowMessage();
            
            }
            

            return b;
        }

        private void ClearMessage()
        {
            _message = "";
        }

        /// <summary>
        /// Prefixes each message with its running number: tip "Please input email" at index 2
        /// becomes "2.Please input email&lt;br&gt;" in inline mode.
        /// </summary>
        private void AddMessage(string msg,int index)
        {
            if(this.ShowWay == eShowWay.Alert)
            {
                // Alert mode stores each message escaped for a JavaScript string and a literal
                // backslash-n, which becomes a line break inside the alert string; inline mode uses <br>.
                this._message += index.ToString() + "." + HttpUtility.JavaScriptStringEncode(msg) + "\\n" ;
            }
            else
            {
                this._message += index.ToString() + "." + msg + "<br>" ;
            }

        }

        /// <summary>
        /// Hides the label first and shows it again only outside Alert mode. Alert mode registers
        /// its script under one fixed type and key, so on a page with several checkform controls
        /// only the first registration is kept.
        /// </summary>
        private void ShowMessage()
        {
            // The cast relies on the label from CreateChildControls being found under the same ID.
            Label lb = (Label) this.FindControl(this.ClientID + "__divErrorMessage");
            lb.Text = this._message;
            // Red is forced here, overriding the ForeColor copied when the label was created.
            lb.ForeColor = System.Drawing.Color.Red ;
            
            lb.Visible = false;
            if(this.ShowWay == eShowWay.Alert)
            {
                // The message goes into a single-quoted JavaScript string as AddMessage escaped it.
                string msg = "<script>alert('" + this._message + "');</script>";
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "RalroVoAlert", msg);
            }
            else
            {
                lb.Visible=true;
            }
        }

        /// <summary>
        /// Depth-first walk that adds a matching control before its descendants and always
        /// recurses, so inputs nested in matched controls are collected too.
        /// </summary>
        private void GetControls(Control o,ArrayList al)
        {
            if ( o is TextBox)
            {
                al.Add(o);
            }
            if ( o is DropDownList)
            {
                al.Add(o);
            }
            if ( o is RadioButtonList)
            {
                al.Add(o);
            }
            if ( o is ListBox)
            {
                al.Add(o);
            }
            if ( o is CheckBoxList)
            {
                al.Add(o);
            }

            if(o is HtmlInputFile)
            {
                al.Add(o);
            }
            
            if(o is HtmlInputText)
            {
                al.Add(o);
            }

            if(o is HtmlSelect)
            {
                al.Add(o);
            }

            if(o is HtmlTextArea)
            {
                al.Add(o);
            }

            if(o.HasControls() == true)
            {
                foreach(Control c in o.Controls)
                {
                    GetControls(c,al);
                }
            }
        }

        /// <summary>
        /// Reads the property named by the control's ValidationProperty attribute. It returns null
        /// for a null control or one without that attribute, a ListItem's Value, "" for a null
        /// value and ToString otherwise.
        /// </summary>
        protected string GetControlValidationValue(Control c)
        {
            if( c == null)
            {
                return null;
            }
            PropertyDescriptor validationProperty = GetValidationProperty(c);
            if(validationProperty == null) 
            {
                return null;
            }

            // Based on the data type of the property, get the value entered
            //  for the input control that the validator is validating
            object aValue = validationProperty.GetValue(c);
            if (aValue is System.Web.UI.WebControls.ListItem) 
            {
                return ((System.Web.UI.WebControls.ListItem)aValue).Value;
            } 
            else 
            {
                if (aValue != null) 
                {
                    return aValue.ToString();
                } 
                else      
                {
                    return String.Empty;
                }
            }
        }
        
        /// <summary>
        /// Finds a public Attributes property by reflection, so any control type exposing one
        /// works. A missing key makes the indexer return null, and the ToString that throws is
        /// caught, leaving "".
        /// </summary>
        private string GetAttributeValue(Control c,string attribute)
        {
            Type t = c.GetType();
            string ret ="";

            System.Reflection.PropertyInfo p = t.GetProperty("Attributes");
            if( p!=null)
            {            
                System.Web.UI.AttributeCollection attrColl = (System.Web.UI.AttributeCollection)p.GetValue(c,null);
                if( attrColl != null)
                {
                    try
                    {
                        ret = attrColl[attribute].ToString();
                    }
                    catch
                    {
                    }
                }
            }
            return ret;
        }
        

        /// <summary>
        /// Returns the descriptor of the property the control names as its validation property, or
        /// null when the attribute or its name is absent.
        /// </summary>
        public static PropertyDescriptor GetValidationProperty(Object component) 
        {
            // Retrieve the ValidationPropertyAttribute for the control (if any)
            System.ComponentModel.AttributeCollection attributes =  TypeDescriptor.GetAttributes(component);
            ValidationPropertyAttribute attribute = (ValidationPropertyAttribute) (attributes[typeof(ValidationPropertyAttribute)]);

            if ((attribute == null) || (attribute.Name == null)) 
            {
                return null;
            }

            // Retrieve the property with the given name
            return TypeDescriptor.GetProperties(component, null)[attribute.Name];
        }

        #region 未使用

        /// <summary>
        /// Returning false tells the page no posted data changed, so RaisePostDataChangedEvent is
        /// not called.
        /// </summary>
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection) {
            return false;
        }
        public void RaisePostDataChangedEvent() {}        

       
        #endregion
    }       
   
}
