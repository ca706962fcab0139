/*
 * Edits an existing typeInfo record chosen by the query-string id, shaping the form by the type
 * row chosen by typeid. On the first request, isshow enables or hides controls by the type's id
 * and fatid and by typeid 35, and SelectDT copies stored values into them. Then typeid 7 is handed
 * to fzdyHF.aspx with the same id and typeid. The save button validates per kind of type, stores
 * uploads under tpxwimage or fzsp, saves the entity and sends the browser to webadmin.aspx for the
 * type. GetNewMsg and CurrentInfo cache their entities per request and end the response when
 * nothing is found.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using BusinessEntity;
using System.Security.Cryptography;

namespace Portal.webAdmin
{
    public partial class webadminUpda : System.Web.UI.Page
    {
        private typeEntity _new = null;
        private typeInfoEntity _newinfo = null;
        private int _typeid = 0;
        private int _id = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                isshow();
                SelectDT();
                // The typeid 7 check comes after isshow and SelectDT, so both entities are already
                // loaded before the hand-over; Response.Redirect then ends this response.
                if (_TypeID == 7)
                {
                    Response.Redirect("fzdyHF.aspx?id=" + _ID + "&typeid=" + _TypeID);
                }


            }


        }

        //经过处理的typeid
        private int _TypeID
        {
            get
            {
                // Like _ID below, this re-reads the query string on every access, and a zero
                // result writes a go-back script and Response.End stops the request.
                _typeid = CommonMethod.ConvertToInt(Request["typeid"], 0);
                if (_typeid == 0)
                {
                    Response.Write("<script>alert('未获取到相应信息的索引!');window.history.go(-1);</script>");
                    Response.End();
                }
                return _typeid;

            }
        }

        //ID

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


        //typeINfo数据

        protected typeInfoEntity CurrentInfo
        {
            get {
                // Loaded once per request by record id; later reads and the field changes in
                // btAdd_Click share this cached instance, which is what Save at the end writes.
                if ((_newinfo == null) && (_ID > 0))
                {                   


                    _newinfo = typeInfoEntityAction.RetrieveAtypeInfoEntity(_ID);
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


        //type数据
        protected typeEntity GetNewMsg
        {
            get
            {
                //  判断数据加载
                if ((_new == null) && (_TypeID > 0))
                {

                    _new = typeEntityAction.RetrieveAtypeEntity(_TypeID);
                    if (_new != null)
                        _new.Save();

                }
                //判断数据加载是否成功 防止内容为空
                if (_new == null)
                {
                    Response.Write("<script>alert('未获取到相应信息!');window.history.go(-1);</script>");
                    Response.End();

                }
                return _new;

            }


        }
        //专题片显示设置
        public void isshow()
        {
            if (GetNewMsg.id != 4 || GetNewMsg.id != 7 || GetNewMsg.fatid != 9)
            {
                zuozeName.Enabled = false;
                fuFile.Enabled = false;
                FileUpload1.Enabled = false;
                ckbutisok.Visible = false;
            }

            //显示图片新闻控件
            if (GetNewMsg.id == 4)
            {
                fuFile.Enabled = true;
            }
            //显示风范视频控件
            if (GetNewMsg.fatid == 9)
            {
                FileUpload1.Enabled = true;
                zuozeName.Enabled = true;
                ContentEditor.Visible = false;
                Label1.Visible = false;
                ckbutisok.Visible = true;
                
            }
            //视频链接控件
            if (GetNewMsg.fatid == 10)
            {
                ContentEditor.Visible = false;
                txtaddess.Visible = true;
                lbaddess.Visible = true;
            }
            //视频链接控件
            if (_TypeID == 35)
            {               
                //视频链接
                zuozeName.Enabled = false;               
                // For typeid 35 the link box shows the address stored in nenong, the checkbox
                // mirrors isok, and the picture upload fuFile is enabled.
                ckbutisok.Visible = false;
                Label1.Visible = false;
                ContentEditor.Visible = false;
                ckbutisok.Visible = true;
                fuFile.Enabled = true;
                txtaddess.Visible = true;
                lbaddess.Visible = true;
                txtaddess.Text = CurrentInfo.nenong;
                ckbutisok.Checked = CurrentInfo.isok;
                
            }



        }

        //专题片数据设置
        public void SelectDT()
        {
            //判断是否风范视频 特殊字段提取 
            if (GetNewMsg.fatid == 9)
            {


                // For fatid 9 the author, title, time and isok are copied; because the fatid 10
                // test below is a separate if/else, its else branch also runs for these types and
                // loads nenong into the hidden editor.
                zuozeName.Text = CurrentInfo.zuozeName;
                titlename.Text = CurrentInfo.title;
                cn_date.Value = CurrentInfo.time1.ToString();
                ckbutisok.Checked = CurrentInfo.isok;

            }
            //判断是否 是视频链接数据
            if (GetNewMsg.fatid == 10)
            {
                // fatid 10 records keep their link in pritureSrc, the same field btAdd_Click
                // writes it to.
                txtaddess.Visible = true;
                lbaddess.Visible = true;
                titlename.Text = CurrentInfo.title;
                cn_date.Value = CurrentInfo.time1.ToString();
                ContentEditor.EditorText = CurrentInfo.nenong;
                txtaddess.Text = CurrentInfo.pritureSrc;
            }
            else
            {
                titlename.Text = CurrentInfo.title;
                cn_date.Value = CurrentInfo.time1.ToString();
                ContentEditor.EditorText = CurrentInfo.nenong;

            }




        }

        protected void btAdd_Click(object sender, EventArgs e)
        {
            //如果是风范专题片同样执行内容形式  
            if (_TypeID == 35)
            {
              

                if ((cn_date.Value.Trim() == "") || (cn_date.Value.Trim() == string.Empty))
                {
                    Alert("时间不能为空");
                    return;
                }

                if ((titlename.Text == "") || (titlename.Text == string.Empty))
                {
                    Alert("标题不能为空");
                    return;
                }
                if (txtaddess.Text=="")
                {
                    Alert("连接地址不能为空");
                    return;
                }

                //判断上传情况
                string msg = string.Empty;
                // UpLoadFile runs even when no file was chosen; its empty result and message are
                // only acted on when fuFile has a file name, so an edit without a new picture
                // keeps pritureSrc. 10485760 bytes is 10 × 1024 × 1024.
                string PritureFile = UpLoadFile(fuFile, 10485760, string.Empty, out msg, "gif", "jpg", "jpeg","png");

              
               

                //保存

                CurrentInfo.title = titlename.Text.Trim();
                CurrentInfo.typeid = _TypeID;
                if (fuFile.FileName != "")
                {
                    if (PritureFile == string.Empty)
                    {
                        Alert(msg);
                        return;
                    }
                    CurrentInfo.pritureSrc = PritureFile;
                }
                CurrentInfo.nenong = txtaddess.Text.Trim();
                CurrentInfo.time1 = CommonMethod.ConvertToDateTime(cn_date.Value, DateTime.Now.AddDays(7));
                if (ckbutisok.Checked==true)
                {
                    CurrentInfo.isok = true;
                }
                else
                {
                    CurrentInfo.isok = false;
                }

               
            }

            else
            {

                // Other types check the title, then the content unless fatid is 9 or 10, then the
                // date; each failure alerts and returns before any field of the record is changed.
                if ((titlename.Text == "") || (titlename.Text == string.Empty))
                {
                    Alert("标题不能为空");
                    return;
                }
                //如果不是风范视频或者视频链接关联 需要内容不能为空
                else if (GetNewMsg.fatid != 9 && GetNewMsg.fatid != 10)
                {
                    if ((ContentEditor.EditorText == "") || (ContentEditor.EditorText == string.Empty))
                    {
                        Alert("内容不能为空");
                        return;
                    }
                }




                if ((cn_date.Value.Trim() == "") || (cn_date.Value.Trim() == string.Empty))
                {
                    Alert("时间不能为空");
                    return;
                }

                //保存
                CurrentInfo.title = titlename.Text.Trim();

                CurrentInfo.time1 = CommonMethod.ConvertToDateTime(cn_date.Value, DateTime.Now.AddDays(7));
                // nenong takes the editor text for every type on this path, including fatid 9 and
                // 10 where the editor is hidden, so it stores whatever SelectDT loaded into the
                // editor.
                CurrentInfo.nenong = ContentEditor.EditorText;

                // 如果是风范视频
                if (GetNewMsg.fatid == 9)
                {
                    // This check comes after title, time and nenong are assigned in memory;
                    // returning here leaves them unsaved because Save is only called at the end.
                    if ((zuozeName.Text == "") || (zuozeName.Text == string.Empty))
                    {
                        Alert("作者不能为空");
                        return;
                    }
                    //file-1.png 命名方法
                    string file = string.Empty;

                    //判断是否为视频形式
                    if (FileUpload1.HasFile == true)
                    {
                        bool FileOK = false;
                        //获取上传文件后缀名
                        string fileExtension = System.IO.Path.GetExtension(FileUpload1.FileName).ToLower();
                        //允许的上传格式

                        String[] allowedExtensions = { ".swf", ".wmv",".jpg" };

                        for (int i = 0; i < allowedExtensions.Length; i++)
                        {

                            if (fileExtension == allowedExtensions[i])
                            {
                                FileOK = true;
                            }

                        }


                        if (FileOK == true)
                        {
                            string postedFileName = FileUpload1.PostedFile.FileName;
                            //文件数量，为了命名
                            DirectoryInfo folder = new DirectoryInfo(Server.MapPath("../fzsp/"));
                            FileInfo[] files = folder.GetFiles();
                            // 新名字 = 数量+文件名称
                            file = (files.Length + 1).ToString() + Path.GetFileName(postedFileName.Substring(postedFileName.LastIndexOf("\\") + 1));
                            FileUpload1.PostedFile.SaveAs(Server.MapPath("../fzsp/" + file));
                        }
                        else
                        {
                            Alert("只能上传.avi格式,.wma格式文件!还有.jpg");
                            return;
                        }

                    }

                    // file is non-empty only when the upload above was saved, so pritureSrc
                    // becomes fzsp/ plus that name, e.g. fzsp/4talk.wmv; with no file posted the
                    // old path stays.
                    if (FileUpload1.FileName != "")
                    {
                        CurrentInfo.pritureSrc = "fzsp/" + file;
                    }
                    CurrentInfo.zuozeName = zuozeName.Text.Trim();

                    if (ckbutisok.Checked == true)
                    {
                        CurrentInfo.isok = true;
                    }
                    else
                    {
                        CurrentInfo.isok = false;

                    }
                }
                


                // Type id 4 takes an optional picture through the same UpLoadFile rules as the
                // typeid 35 path.
                if (GetNewMsg.id == 4)
                {
                    //判断上传情况
                    string msg = string.Empty;
                    string PritureFile = UpLoadFile(fuFile, 10485760, string.Empty, out msg, "gif", "jpg", "jpeg", "png");

                    if (fuFile.FileName != "")
                    {
                        if (PritureFile == string.Empty)
                        {
                            Alert(msg);
                            return;
                        }
                        CurrentInfo.pritureSrc = PritureFile;
                    }

                }

                //视频链接处理
                if (GetNewMsg.fatid == 10)
                {
                    if (txtaddess.Text=="")
                    {
                        Alert("连接地址不能为空");
                        return;
                    }
                    else
                    {
                        // The trimmed link goes to pritureSrc, where SelectDT reads it back for
                        // fatid 10.
                        CurrentInfo.pritureSrc = txtaddess.Text.Trim();
                    }

                   
                }





                // typeid is set to the id of the type row loaded from the typeid query value.
                CurrentInfo.typeid = GetNewMsg.id;
            }

            // Save and the redirect share one try block; an exception from either shows the
            // failure alert instead of navigating.
            try//新增
            {
                CurrentInfo.Save();
                AlertRedirect("保存成功！", "webadmin.aspx?id=" + GetNewMsg.id + "");
            }
            catch (Exception)
            {
                Alert("插入失败");
            }




        }

       


        public static void CreateFolder(string path)
        {

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="fu">FileUpLoad控件</param>
        /// <param name="AllowFileSize">允许上传的最大文件大小</param>
        /// <remarks>
        /// 验证文件是否重名 
        /// 1.d\a.text
        /// 2.d\a[1].text
        /// 3.d\a[2].text
        /// </remarks>
        /// <returns></returns>
        public static string UpLoadFile(FileUpload fu, int AllowFileSize, string remark, out string msg, params string[] AllowFileType)
        {
            //文件名
            string ReturnValue = string.Empty;

            #region 1 验证是否有Request上传文件

            // Every failure path sets msg and returns an empty string, which callers test to tell
            // a failure from a saved file.
            if (!fu.HasFile)
            {
                msg = "请选择上传文件。";
                return string.Empty;
            }

            #endregion

            #region 2 验证文件格式

            string InputFileName = fu.FileName.Trim();
            // The last dot splits the name from the extension; no dot, or a dot as the final
            // character, is rejected. For photo.JPG the name is photo and the type is JPG, which
            // matches an allowed jpg because both sides are lower-cased.
            int i = InputFileName.LastIndexOf(".");
            //1 验证文件格式是否合法
            if (i < 0 || i >= InputFileName.Length - 1)
            {
                msg = "文件格式不正确。";
                return string.Empty;
            }

            string FileName = InputFileName.Substring(0, i);
            string FileType = InputFileName.Substring(i + 1);

            // flag counts the allowed types that match; zero matches rejects the file. The size
            // check then compares the posted byte count with AllowFileSize.
            int flag = 0;
            foreach (string s in AllowFileType)
            {
                if (s.ToLower() == FileType.ToLower())
                {
                    flag++;
                }
            }
            if (flag == 0)
            {
                msg = "文件格式不正确。";
                return string.Empty;
            }
            //3 验证文件大小是否符合
            if (fu.FileBytes.Length > AllowFileSize)
            {
                msg = "文件过大。";
                return string.Empty;
            }

            #endregion

            #region 3 上传文件

            HttpServerUtility S = System.Web.HttpContext.Current.Server;
            DateTime Now = System.DateTime.Now;
            string SaveFolder = "~/tpxwimage/";//文件上传夹 图片新闻的位置
            // Uploads go into a per-day folder, ~/tpxwimage/ followed by year/month/day, formatted
            // with the invariant culture so the date separators are slashes.
            SaveFolder += Now.ToString(@"yyyy/MM/dd/", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            //创建文件夹
            string SavePath = S.MapPath(SaveFolder);
            if (!Directory.Exists(SavePath))
            {
                Directory.CreateDirectory(SavePath);
            }

            string filetemp = string.Empty;
            int RemarkNumber = 0;
            // Finds the first free name by appending [1], [2] and so on: if photo.jpg exists, the
            // loop tries photo[1].jpg, then photo[2].jpg, until File.Exists reports no such file.
            while (true)
            {
                filetemp = FileName + (RemarkNumber == 0 ? "" : "[" + RemarkNumber.ToString() + "]") + "." + FileType;
                if (!File.Exists(SavePath + filetemp))
                {
                    break;
                }
                RemarkNumber++;
            }


            fu.SaveAs(SavePath + filetemp);

            // Removing the first two characters drops ~/, so the returned value is an app-relative
            // path such as tpxwimage/yyyy/MM/dd/photo.jpg.
            ReturnValue = SaveFolder.Remove(0, 2) + filetemp;

            msg = "成功";
            #endregion

            return ReturnValue;
        }

        //保存后跳转

        public void AlertRedirect(string s, string url)
        {

            // Each call registers a separate script block because the key is a new GUID; the
            // script sets window.location first and then raises the alert.
            ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">window.location.href='" + url + "';alert('" + s + "');</script>");
        }

        //提示
        public void Alert(string s)
        {

            ClientScript.RegisterClientScriptBlock(this.GetType(), Guid.NewGuid().ToString(), "<script type=\"text/javascript\">alert('" + s + "');</script>");
        }

    }
}
