/*
 * Admin form that adds a second-level column: a typeEntity with a name, time, image and fatid,
 * where fatid is the parent column id taken from the "id" query value. Under parent 9 the image
 * upload is disabled and optional. Every other parent must supply an image, which UpLoadFile saves
 * under a dated tpxwimage folder. After a successful save, a script sends the browser to
 * webadmin.aspx. Rows saved here are the children that webadminLeft lists under their parent.
 */
namespace Portal.webAdmin
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.IO;

    /// <summary>
    /// 后台二级栏目添加页面
    /// </summary>
    public class webadminTypeAdd : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Portal.Controls.webadminLeft WebAdminLeft1;
        protected TextBox titlename;
        protected HtmlInputText cn_date;
        protected FileUpload fuFile;
        protected Button btAdd;

        /// <summary>
        /// 控件载入加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                isshow();
            }
        }
        /// <summary>
        /// id
        /// </summary>
        private int _id = 0;
        /// <summary>
        /// 获得id
        /// </summary>
        private int _ID
        {
            get
            {
                // Parsed again on each read. A value of 0 ends the response with an alert and a
                // step back in history.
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
        /// 是否显示添加页面
        /// </summary>
        public void isshow()
        {
            if (_ID == 9)
            {
                // Parent 9 columns carry no image, so the file input is disabled.
                fuFile.Enabled = false;
            }
        }
        /// <summary>
        /// 确定保存的操作
        /// </summary>
        protected void btAdd_Click(object sender, EventArgs e)
        {
            #region //条件限制
            if (titlename.Text == "" || titlename.Text == string.Empty)
            {
                Alert("标题不能为空");
                return;
            }
            else
            {
                if (_ID!=9)
                {
                    // An image is required for every parent except 9. The name check comes first,
                    // then the date check below.
                    if (fuFile.FileName == "")
                    {
                        Alert("图片不能为空");
                        return;
                    }
                }

            }
            if (cn_date.Value.Trim() == "" || cn_date.Value.Trim() == string.Empty)
            {
                Alert("时间不能为空");
                return;
            }
            #endregion

            string msg = string.Empty;
            // The upload runs for every parent, including 9. With no file it returns an empty path
            // and a message, and for parent 9 both are ignored.
            string path =UpLoadFile(fuFile, 10485760, string.Empty, out msg, "gif", "jpg", "jpeg", "png");

            #region //添加操作
            BusinessEntity.typeEntity en = new BusinessEntity.typeEntity();
            //赋值字段数据
            en.typename = titlename.Text.Trim();
            // An unparsable date falls back to the current time plus 7 days.
            en.time = CommonMethod.ConvertToDateTime(cn_date.Value, System.DateTime.Now.AddDays(7));

            if(_ID!=9)
            {
            // For parents other than 9, a refused upload (wrong type or over 10 MB) stops here
            // with UpLoadFile's reason.
            if (path == string.Empty)
            {
                Alert(msg);
                return;
            }
            en.typeimage = path;
            }

            // fatid links the new row to its parent, and that is the value webadminLeft's nested
            // query filters on.
            en.fatid = _ID;
            try
            {
                en.Save();
                AlertRedirect("保存成功！", "webadmin.aspx");
            }
            catch (Exception)
            {
                // Any exception from Save is discarded, and only a generic failure alert is shown.
                Alert("插入失败");
            }
            #endregion
        }

        #region //静态方法
        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="path">路径</param>
        public static void CreateFolder(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="fu">上传</param>
        /// <param name="AllowFileSize">文件大小</param>
        /// <param name="AllowFileType">文件格式</param>
        /// <param name="msg">返回值</param>
        /// <returns>图片路径</returns>
        public static string UpLoadFile(FileUpload fu, int AllowFileSize, string remark, out string msg, params string[] AllowFileType)
        {
            string path = string.Empty;
            // Each failed check leaves msg set and returns an empty string, which is the signal
            // btAdd_Click tests.
            if (!fu.HasFile)
            {
                msg = "请选择上传文件。";
                return string.Empty;
            }
            string cFileName = fu.FileName.Trim();
            int dotIndex = cFileName.LastIndexOf(".");
            // A name such as "logo." (dot last) or "logo" (no dot) has no usable extension.
            if (dotIndex < 0 || dotIndex >= cFileName.Length - 1)
            {
                msg = "文件格式不正确。";
                return string.Empty;
            }
            string cName = cFileName.Substring(0, dotIndex);
            string ext = cFileName.Substring(dotIndex + 1);
            int i = 0;
            foreach (string s in AllowFileType)
            {
                // Lower-casing both sides lets "LOGO.PNG" pass against "png".
                if (s.ToLower() == ext.ToLower())
                {
                    i++;
                }
            }
            if (i == 0)
            {
                msg = "文件格式不正确。";
                return string.Empty;
            }
            // 10485760 bytes is the 10 MB cap passed by the caller.
            if (fu.FileBytes.Length > AllowFileSize)
            {
                msg = "文件过大。";
                return string.Empty;
            }
            HttpServerUtility httpServerUtility = HttpContext.Current.Server;

            DateTime cSysTime = System.DateTime.Now;
            string saveServerPath = "~/tpxwimage/";

            saveServerPath += cSysTime.ToString("yyyy/MM/dd/", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            string saveLocalPath = httpServerUtility.MapPath(saveServerPath);
            if (!Directory.Exists(saveLocalPath))
                Directory.CreateDirectory(saveLocalPath);

            string fName = string.Empty;
            for (int j = 0;; j++)
            {
                // If "logo.png" and "logo[1].png" both exist, the new file becomes "logo[2].png".
                // Existing files are never overwritten.
                fName = cName + (j == 0 ? "" : "[" + j.ToString() + "]") + "." + ext;
                if (!File.Exists(saveLocalPath + fName))
                    break;
            }
            fu.SaveAs(saveLocalPath + fName);
            // Dropping "~/" leaves a path relative to the site root, and that path is stored in
            // typeimage.
            path = saveServerPath.Remove(0, 2) + fName;
            msg = "成功";
            return path;
        }
        /// <summary>
        /// 弹出跳转页面
        /// </summary>
        public void AlertRedirect(string s, string url)
        {
            // Each registration uses a new GUID key, so it is never discarded as a repeat.
            ClientScript.RegisterClientScriptBlock(this.GetType(), System.Guid.NewGuid().ToString(), "<script type=\"text/javascript\">window.location.href='" + url + "';alert('" + s + "');</script>");
        }
        /// <summary>
        /// 普通弹出
        /// </summary>
        public void Alert(string s)
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), System.Guid.NewGuid().ToString(), "<script type=\"text/javascript\">alert('" + s + "');</script>");
        }
        #endregion

    }
}
