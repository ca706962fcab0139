/*
 * Admin page that edits one typeEntity chosen by the id query value. On the first request it loads
 * the entity through CurrentContent, disables the upload for entities with fatid 9, and fills the
 * title and date fields. The button handler validates those fields, runs UpLoadFile and copies the
 * values onto the cached entity. A new image path is set only when fatid is not 9 and a file was
 * chosen. It then saves and registers a redirect to webadmin.aspx, or shows an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using PersistenceLayer;
using BusinessEntity;
using System.IO;
using Portal.Controls;
namespace Portal.webAdmin
{
    public class webadminTypeUpda : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected webadminLeft WebAdminLeft1;
        protected TextBox titlename;
        protected HtmlInputText cn_date;
        protected FileUpload fuFile;
        protected Button btAdd;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                this.isshow();
                this.selectDT();
            }
        }
        private int _ID
        {
            get
            {
                _id = CommonMethod.ConvertToInt(Request["id"], 0);
                if (_id == 0)
                {
                    Response.Write("<script>alert('未获取到相应信息的索引!');window.history.go(-1);</script>");
                    Response.End();
                }
                return _id;
            }
        }

        /// <summary>
        /// Retrieval happens once per request and the result is cached in _newinfo, so the edits in
        /// btAdd_Click and the Save that follows act on the same object.
        /// </summary>
        protected typeEntity CurrentContent
        {
            get
            {
                if (_newinfo == null && _ID > 0)
                {
                    _newinfo = typeEntityAction.RetrieveAtypeEntity(_ID);
                    if (_newinfo != null)
                        _newinfo.Save();
                }
                if (_newinfo == null)
                {
                    Response.Write("<script>alert('未获取到相应信息!');window.history.go(-1);</script>");
                    Response.End();
                }
                return _newinfo;
            }
        }

        /// <summary>
        /// A disabled FileUpload posts no file, so for these entities UpLoadFile finds HasFile
        /// false on save.
        /// </summary>
        public void isshow()
        {
            if (CurrentContent.fatid == 9)
            {
                this.fuFile.Enabled = false;
            }
        
        }

        public void selectDT()
        {
            this.titlename.Text = CurrentContent.typename;
            // The date is written with the server's current culture and read back by
            // ConvertToDateTime on save.
            this.cn_date.Value = CurrentContent.time.ToString();
        }
        protected void btAdd_Click(object sender, EventArgs e)
        {
            if (this.titlename.Text == "" || this.titlename.Text == string.Empty)
            {
                this.Alert("标题不能为空"); 
            
            }
            else if (this.cn_date.Value.Trim() == "" || this.cn_date.Value.Trim() == string.Empty)
            {
                this.Alert("时间不能为空"); 
                                
            }
            else
            {

                string msg = string.Empty;
                // 10485760 bytes is 10 × 1024 × 1024. This runs even when no file is chosen; it
                // then returns an empty path whose message is not used.
                string url = UpLoadFile(this.fuFile, 10485760, string.Empty, out msg, "gif", "jpg", "jpeg","png");


               

                CurrentContent.typename = this.titlename.Text.Trim();
                // DateTime.Now.AddDays(7) is passed as the default value for the conversion.
                CurrentContent.time = CommonMethod.ConvertToDateTime(this.cn_date.Value, DateTime.Now.AddDays(7));
                if (CurrentContent.fatid != 9)
                {
                    // An empty FileName means no file was chosen, and the stored typeimage is left
                    // as it was.
                    if (this.fuFile.FileName != "")
                    {
                        if (url == string.Empty)
                        {
                            // msg carries the reason from UpLoadFile, for example the format
                            // message for a .bmp file. Returning here skips Save, so the title and
                            // date set above are not stored.
                            this.Alert(msg);
                            return;
                        }
                        CurrentContent.typeimage = url;
                    }
                   
                }
                


                // Any exception from Save becomes an alert. The redirect is registered only after
                // Save returns.
                try
                {
                    CurrentContent.Save();
                    AlertRedirect("保存成功！", "webadmin.aspx");
                }
                catch (Exception)
                {

                    this.Alert("插入失败");

                }


        
            }
        }


        public static void CreateFolder(string path)
        {
            // CreateDirectory also builds any missing parent folders.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// FileUpload上传文件
        /// </summary>
        /// <param name="AllowFileSize">允许文件大小,单位B</param>
        /// <param name="AllowFileType">允许文件的后缀名</param>
        /// <param name="msg">返回的消息</param>
        /// <returns>若存储成功,则返回存储的相对路径.存储失败,返回空字符串"".</returns>
        public static string UpLoadFile(FileUpload fu, int AllowFileSize, string remark, out string msg, params string[] AllowFileType)
        {
            string path = string.Empty;

            //判断上传文件是否存在
            if (!fu.HasFile)
            {
                msg = "请选择上传文件。";
                return string.Empty;
            }
            string filename = fu.FileName.Trim();
            // LastIndexOf finds the final dot. cat.jpg passes with i = 3, while photo. (dot last)
            // and readme (no dot) fail the next test.
            int i = filename.LastIndexOf(".");
            //判断上传文件是否是指定类型的文件
            if (i < 0 || i >= filename.Length - 1)
            {
                msg = "文件格式不正确。";
                return string.Empty;
            }

            string FileNameWithoutTail = filename.Substring(0, i);
            string FileTail = filename.Substring(i + 1);
            int j = 0;
            foreach (string f in AllowFileType)
            {
                // Extensions compare case-insensitively, so PNG matches png. Only whether j is
                // zero matters.
                if (f.ToLower() == FileTail.ToLower())
                {
                    j++;
                }
            }
            if (j == 0)
            {
                msg = "文件格式不正确。";
                return string.Empty;
            }

            //判断文件大小是否合法
            if (fu.FileBytes.Length > AllowFileSize)
            {
                msg = "文件过大。";
                return string.Empty;
            }

            HttpServerUtility s = HttpContext.Current.Server;
            DateTime now = DateTime.Now;
            string relativePath = "~/tpxwimage/";
            // Files go into one folder per day, ~/tpxwimage/yyyy/MM/dd/. Invariant culture keeps
            // the digits and the slash separators the same whatever culture the server uses.
            relativePath += now.ToString("yyyy/MM/dd/", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            string absolutePath = s.MapPath(relativePath);

            if (!Directory.Exists(absolutePath))
            {
                Directory.CreateDirectory(absolutePath);
            }

            string NewFileName = string.Empty;
            int k = 0;
            // If pic.jpg already exists the loop tries pic[1].jpg, then pic[2].jpg, and stops at
            // the first free name.
            while (true)
            {
                NewFileName = FileNameWithoutTail + ((k == 0) ? "" : "[" + k.ToString() + "]") + "." + FileTail;
                //对文件名称进行编号
                if (!File.Exists(absolutePath + NewFileName))
                {
                    break;
                }
                k++;
            }
            fu.SaveAs(absolutePath + NewFileName);
            // Removing the first two characters drops ~/, giving a path such as
            // tpxwimage/yyyy/MM/dd/pic.jpg, which the caller stores in typeimage.
            path = relativePath.Remove(0, 2) + NewFileName;
            msg = "成功";
            return path;
        }




        /// <summary>
        /// 弹出框带跳转功能
        /// </summary>
        public void AlertRedirect(string s, string url)
        {
            // The script sets location.href and then calls alert. A new Guid as the key lets
            // several blocks register in one response.
            this.ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">window.location.href='" + url + "';alert('" + s + "');</script>");
        }

        /// <summary>
        /// 弹出框
        /// </summary>
        public void Alert(string s)
        {
            // Uses the same Guid keying as AlertRedirect, so each call adds its own alert block.
            this.ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">alert('" + s + "');</script>");
        }


        private typeEntity _newinfo = null;

        private int _id = 0;


    }
}
