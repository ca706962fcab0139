/*
 * Admin form that creates one typeInfoEntity under the column given by the "id" query value, with
 * "fatid" choosing which inputs apply. On first load, isshow enables or shows controls per case:
 * fatid 10 swaps the editor for a link box, id 4 enables the image upload, fatid 9 enables the
 * author and video inputs with the isok checkbox, and id 35 shows the image, link and checkbox.
 * btAdd_Click follows the same cases to validate input and fill the entity. Id 35 takes a title,
 * date, image and link. Other ids take a title, date and editor text, plus a video for fatid 9, an
 * image for id 4, or a link for fatid 10. A successful save sends the browser back to
 * webadmin.aspx for the same id. Images go through UpLoadFile into a dated folder under tpxwimage,
 * and videos are saved into fzsp.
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
    /// 后台添加页面
    /// </summary>
    public class webadminAdd : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Portal.Controls.webadminLeft WebAdminLeft1;
        protected TextBox titlename;
        protected HtmlInputText cn_date;
        protected Label lbaddess;
        protected TextBox txtaddess;
        protected TextBox zuozeName;
        protected FileUpload fuFile;
        protected FileUpload FileUpload1;
        protected CheckBox ckbutisok;
        protected Label Label1;
        protected Portal.Controls.EditorControl ContentEditor;
        protected Button btAdd;

        /// <summary>
        /// 载入控件加载
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                isshow();
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        private int _id = 0;
        /// <summary>
        /// Holds the last parsed fatid value. _fatID rewrites it on every read.
        /// </summary>
        private int _fatid = 0;
        /// <summary>
        /// 获取ID
        /// </summary>
        private int _ID
        {
            get
            {
                // Every read of _ID parses the query value again, and it can end the response if
                // the value is 0.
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
        /// 获取fatid
        /// </summary>
        private int _fatID
        {
            get
            {
                // Unlike _ID, a missing or zero fatid never ends the response. It becomes 1.
                _fatid = CommonMethod.ConvertToInt(Request["fatid"], 0);
                if (_fatid == 0)
                {
                    _fatid = 1;
                }
                return _fatid;
            }
        }
        /// <summary>
        /// 是否显示添加的页面元素
        /// </summary>
        public void isshow()
        {
            //判断写留言时可用
            if (_ID != 4 || _ID != 7 || _fatID != 9)
            {
                zuozeName.Enabled = false;
                fuFile.Enabled = false;
                FileUpload1.Enabled = false;
                ckbutisok.Visible = false;
            }
            //判断
            if (_fatID == 10)
            {
                // Pages under fatid 10 take a link instead of body text. The link typed in
                // txtaddess is later stored in pritureSrc.
                ContentEditor.Visible = false;
                txtaddess.Visible = true;
                lbaddess.Visible = true;
            }
            if (_ID == 4)
            {
                // This runs after the block above, so id 4 gets its image upload back.
                fuFile.Enabled = true;
            }
            if (_fatID == 9)
            {
                // Under fatid 9 the entry is a video with an author. The editor and its label are
                // hidden, and the publish checkbox is shown.
                FileUpload1.Enabled = true;
                zuozeName.Enabled = true;
                ContentEditor.Visible = false;
                Label1.Visible = false;
                ckbutisok.Visible = true;
            }
            //招质量员
            if (_ID == 35)
            {
                // Id 35 is checked last, so its settings override those of the earlier blocks.
                zuozeName.Enabled = false;
                ckbutisok.Visible = false;
                Label1.Visible = false;
                ContentEditor.Visible = false;
                ckbutisok.Visible = true;
                fuFile.Enabled = true;
                txtaddess.Visible = true;
                lbaddess.Visible = true;
            }
           
        }
        /// <summary>
        /// 确定提交后的操作
        /// </summary>
        protected void btAdd_Click(object sender, EventArgs e)
        {
            // Each branch below only fills the entity and returns early on bad input. All branches
            // then reach the same Save.
            BusinessEntity.typeInfoEntity entity = new BusinessEntity.typeInfoEntity();
            // 操作
            string path;
            bool isexist;
            string[] ext;
            string file;
            DirectoryInfo folder;
            FileInfo[] files;
            //招质量员
            if(_ID==35)
            {
                // For id 35 the checks run in this order: date, title, image, link. The first one
                // that fails is the only message shown.
                if (cn_date.Value.Trim() == "" || cn_date.Value.Trim() == String.Empty)
                { Alert("时间不能为空"); return; }
                if (titlename.Text == "" || titlename.Text == String.Empty)
                { Alert("标题不能为空"); return; }
                if (fuFile.FileName == "")
                {
                    Alert("图片不能为空"); return;
                }
                if(txtaddess.Text=="")
                {
                    Alert("连接地址不能为空"); return;
                }
                //文件预览
                path = string.Empty;
                string msg;
                // 10485760 bytes is 10 × 1024 × 1024, that is 10 MB. An empty return means the
                // upload was refused, and msg says why.
                path = UpLoadFile(fuFile, 10485760, string.Empty, out msg, "gif", "jpg", "jpeg", "png");
                if (path == string.Empty)
                {
                    Alert(msg); return;
                }
                entity.title = titlename.Text.Trim();
                entity.typeid = _ID;
                entity.pritureSrc = path;
                entity.nenong = txtaddess.Text.Trim();
                // The second argument is the fallback for ConvertToDateTime: the current time plus
                // 7 days.
                entity.time1 = CommonMethod.ConvertToDateTime(cn_date.Value, System.DateTime.Now.AddDays(7));
                //check选项
                if (ckbutisok.Checked)
                    entity.isok = true;
                else
                    entity.isok = false;


            }
            else
            {
                //标题和内容必选
                if (titlename.Text == "" || titlename.Text == String.Empty)
                { Alert("标题不能为空"); return; }
                // Under fatid 9 and 10 the editor is hidden, so blank body text is allowed there.
                if (_fatID != 9 && _fatID != 10)
                {
                    if (ContentEditor.EditorText == "" || ContentEditor.EditorText == String.Empty) { Alert("内容不能为空"); return; }
                }
                if (cn_date.Value.Trim() == "" || cn_date.Value.Trim() == String.Empty)
                { Alert("时间不能为空"); return; }
                #region //数据修改
                entity.title = titlename.Text.Trim();
                entity.time1 = CommonMethod.ConvertToDateTime(cn_date.Value, System.DateTime.Now.AddDays(7));
                // Body text is taken from the editor in every non-35 case, even when the editor is
                // hidden.
                entity.nenong = ContentEditor.EditorText;
                if (_fatID == 9)
                {
                    //写留言时
                    if (zuozeName.Text == "" || zuozeName.Text == String.Empty)
                    { Alert("作者不能为空"); return; }
                    if (FileUpload1.FileName == "")
                    {
                        Alert("视频不能为空"); return;
                    }

                    file = string.Empty;
                    if (FileUpload1.HasFile)
                    {
                        isexist = false;
                        // The extension keeps its dot and is lower-cased, so "Clip.WMV" gives
                        // ".wmv" and matches the list.
                        string fileExtension = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();

                        ext = new string[] { ".swf", ".wmv", ".jpg" };
                        for (int i = 0; i < ext.Length; i++)
                        {
                            if (fileExtension == ext[i])
                            {
                                isexist = true;
                            }
                        }
                        if (isexist)
                        {

                            string postedFileName = FileUpload1.PostedFile.FileName;
                            folder = new DirectoryInfo(Server.MapPath(@"../fzsp/"));
                            files = folder.GetFiles();
                            // The saved name is the number of files already in fzsp plus one,
                            // followed by the posted name. With 3 files present, "clip.wmv" is
                            // saved as "4clip.wmv".
                            file = (files.Length + 1).ToString() + Path.GetFileName(postedFileName);

                            FileUpload1.PostedFile.SaveAs(Server.MapPath(@"../fzsp/" + file));
                        }
                        else
                        {
                            this.Alert("只能上传.avi格式,.wma格式文件!还有.jpg");

                            return;
                        }
                    }
                    else
                    {
                        this.Alert("请选择上传的内容");

                        return;
                    }

                    // The stored path is relative to the site root, matching the folder used by
                    // SaveAs above.
                    entity.pritureSrc = "fzsp/" + file;
                    entity.zuozeName = zuozeName.Text.Trim();
                    if (ckbutisok.Checked)
                        entity.isok = true;
                    else
                        entity.isok = false;
                }

                //图片互动
                if (_ID == 4)
                {
                    path = string.Empty;
                    string msg;
                    // The upload is tried before the name check. With no file chosen, the FileName
                    // check below fires first, so the user sees the image-required message instead
                    // of UpLoadFile's own text.
                    path = UpLoadFile(fuFile, 10485760, string.Empty, out msg, "gif", "jpg", "jpeg", "png");
                    if (fuFile.FileName == "")
                    {
                        Alert("图片不能为空"); return;
                    }
                    if (path == string.Empty)
                    {
                        Alert(msg); return;
                    }
                    entity.pritureSrc = path;
                }
                //一般页面，留言学科代表
                if (_fatID == 10)
                {
                    if (txtaddess.Text == "")
                    {
                        Alert("连接地址不能为空"); return;
                    }
                    // For fatid 10, pritureSrc holds the typed link rather than a file path.
                    entity.pritureSrc = txtaddess.Text.Trim();
                }
                 // Every non-35 entry is filed under the id from the query. Id 35 sets typeid
                 // inside its own branch.
                 entity.typeid = _ID;
            }
                #endregion


            #region //写入操作
            try
            {
                entity.Save();
                // The redirect carries the same id, so the admin list reopens on the column just
                // added to.
                AlertRedirect("保存成功！", "webadmin.aspx?id=" + _ID + "");
            }
            catch (Exception)
            {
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
            // The checks run in order: a file is present, it has an extension, the type is
            // allowed, then the size. Each failure sets msg and returns an empty string, which
            // callers treat as failure.
            if (!fu.HasFile)
            {
                msg = "请选择上传文件。";
                return string.Empty;
            }
            string cFileName = fu.FileName.Trim();
            int dotIndex = cFileName.LastIndexOf(".");
            // "photo" has no dot, and "photo." has its dot as the last character. Both are
            // rejected.
            if (dotIndex < 0 || dotIndex >= cFileName.Length - 1)
            {
                msg = "文件格式不正确。";
                return string.Empty;
            }
            string cName = cFileName.Substring(0, dotIndex);
            // The extension is taken without its dot, so callers list types as "jpg", not ".jpg".
            // The comparison below ignores case.
            string ext = cFileName.Substring(dotIndex + 1);
            int i = 0;
            foreach (string s in AllowFileType)
            {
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
            // FileBytes holds the whole upload, so the size limit is checked against its full
            // length in bytes.
            if (fu.FileBytes.Length > AllowFileSize)
            {
                msg = "文件过大。";
                return string.Empty;
            }
            HttpServerUtility httpServerUtility = HttpContext.Current.Server;

            DateTime cSysTime = System.DateTime.Now;
            string saveServerPath = "~/tpxwimage/";

            // The slashes in the format string are date separators. Invariant culture makes them
            // "/" on any server culture, which gives one folder per day, year/month/day.
            saveServerPath += cSysTime.ToString("yyyy/MM/dd/", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            string saveLocalPath = httpServerUtility.MapPath(saveServerPath);
            if (!Directory.Exists(saveLocalPath))
                Directory.CreateDirectory(saveLocalPath);

            string fName = string.Empty;
            // The loop ends at the first free name. If "a.jpg" and "a[1].jpg" already exist, the
            // file is saved as "a[2].jpg".
            for (int j = 0;; j++)
            {
                fName = cName + (j == 0 ? "" : "[" + j.ToString() + "]") + "." + ext;
                if (!File.Exists(saveLocalPath + fName))
                    break;
            }
            fu.SaveAs(saveLocalPath + fName);
            // Removing the first two characters drops "~/". The returned path is site-relative,
            // such as "tpxwimage/…/a.jpg".
            path = saveServerPath.Remove(0, 2) + fName;
            msg = "成功";
            return path;
        }
        /// <summary>
        /// 弹出跳转页面
        /// </summary>
        public void AlertRedirect(string s, string url)
        {
            // A fresh GUID key means this block is never dropped as a duplicate of an earlier
            // registration.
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
