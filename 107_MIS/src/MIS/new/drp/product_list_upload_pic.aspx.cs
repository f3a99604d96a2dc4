/*
 * Manages ten numbered slide images: each slot shows the picture whose file name is stored in
 * drp_weixin_system_setup under menu_name frist_pic_1 to frist_pic_10, and lets the user upload a
 * replacement or clear it. Page_Load checks a permission code, loads the user's name and codes
 * into fields, builds the header and footer strings, and then calls get_pic to set each Image
 * control's URL from the table. An upload handler checks the extension and size, saves the file
 * under /Files/upload/image/ with a random hashed name, and writes a width-reduced copy under a
 * second name when the image is wider than 768 pixels. It then calls save_date, which replaces
 * that slot's row. A delete handler removes the row through delete_date and makes the browser
 * reload the page; because ASP.NET runs Page_Load before click events, get_pic reads the table
 * before any change made in the same request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;

//上传文件 系统
using System.IO;
using System.Text;

public class MIS_new_drp_product_list_upload_pic : System.Web.UI.Page
{
    /// <summary>
    /// Ten slot groups of controls, each with an Image preview, a FileUpload, a message Label, and
    /// upload and delete buttons. Group 1 has no suffix on pic, pic_upload, lbl_pic and btn_upload,
    /// but its delete button is btn_delete1; groups 2 to 10 carry their number on every control.
    /// Slot N is stored under menu_name frist_pic_N.
    /// </summary>
    protected Image pic;
    protected FileUpload pic_upload;
    protected Label lbl_pic;
    protected Button btn_upload;
    protected Button btn_delete1;
    protected Image pic2;
    protected FileUpload pic_upload2;
    protected Label lbl_pic2;
    protected Button btn_upload2;
    protected Button btn_delete2;
    protected Image pic3;
    protected FileUpload pic_upload3;
    protected Label lbl_pic3;
    protected Button btn_upload3;
    protected Button btn_delete3;
    protected Image pic4;
    protected FileUpload pic_upload4;
    protected Label lbl_pic4;
    protected Button btn_upload4;
    protected Button btn_delete4;
    protected Image pic5;
    protected FileUpload pic_upload5;
    protected Label lbl_pic5;
    protected Button btn_upload5;
    protected Button btn_delete5;
    protected Image pic6;
    protected FileUpload pic_upload6;
    protected Label lbl_pic6;
    protected Button btn_upload6;
    protected Button btn_delete6;
    protected Image pic7;
    protected FileUpload pic_upload7;
    protected Label lbl_pic7;
    protected Button btn_upload7;
    protected Button btn_delete7;
    protected Image pic8;
    protected FileUpload pic_upload8;
    protected Label lbl_pic8;
    protected Button btn_upload8;
    protected Button btn_delete8;
    protected Image pic9;
    protected FileUpload pic_upload9;
    protected Label lbl_pic9;
    protected Button btn_upload9;
    protected Button btn_delete9;
    protected Image pic10;
    protected FileUpload pic_upload10;
    protected Label lbl_pic10;
    protected Button btn_upload10;
    protected Button btn_delete10;
    protected HtmlForm form1;


    /// <summary>
    /// Read from the oabusyusername cookie when the page object is built, before Page_Load runs; a
    /// missing cookie gives "", which get_user_info then looks up as an empty username.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Starts as this literal and is overwritten by get_user_info when a user row is found; the
    /// same literal is put back there when the stored value is empty.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";


    /// <summary>
    /// Filled in Page_Load from BackGround calls and left protected so the markup class derived
    /// from this page can read them.
    /// </summary>
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";

    protected string client_contact_list = "";
    protected string rType_list = "";



    protected string div_follow_up = "";
    protected string c_code = "";
    protected string c_name = "";

    /// <summary>
    /// Holds the result of the 23.102143 permission lookup made in Page_Load; values below 1 count
    /// as no access.
    /// </summary>
    protected int popedom102143 = 0;
    protected int popedom101748 = 0;


    /// <summary>
    /// Runs on every request, including upload and delete postbacks, and always before their click
    /// handlers. Steps: GetUserEfficacy, the permission check, the user lookup, the page header and
    /// footer strings, and last get_pic to fill the ten previews.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        HtmEndNameSpace.HtmEnd HtmEnd_class = new HtmEndNameSpace.HtmEnd();

        //开始验证操作权限
        UserPopedomNameSpace.UserPopedom UserPopedom_Class = new UserPopedomNameSpace.UserPopedom();

        // Get_userpopedom returns an int for the given permission code; only a result of 1 or more
        // passes the check below.
        popedom102143 = UserPopedom_Class.Get_userpopedom("23.102143");
        // When the permission is below 1, the refusal text, with the code and page title appended,
        // is handed to GetHtmEnd; the rest of Page_Load follows this block with no else branch.
        if (popedom102143 < 1)
        {
            HtmEnd_class.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！" + "23.102143产品推荐滑动图");
        }



        //先行验证当前用户是否有权限打开此页面
        get_user_info(user_username);


        //设定当前页面页头内容

        BackGroundNameSpace.BackGround BackGround_class = new BackGroundNameSpace.BackGround();

        // Builds the page's top section from the title, the breadcrumb text and the other
        // arguments as given; the result is kept in index_top_content.
        index_top_content = BackGround_class.Index_top("产品推介上传滑动图片", "当前位置：DRP->&nbsp;微信管理", "8769", "", "");





        string down_print_content1 = "";


        // down_print_content1 is passed as an empty string, so the upper result block gets only
        // the "上传图片" heading text.
        search_result_up_content = BackGround_class.Search_result_up("上传图片", down_print_content1);

        //设定签到结果页面 下部

        search_result_down_content = BackGround_class.Search_result_down();

        // Called last, so the previews show what is stored at the start of this request; an upload
        // handler later in the same request then sets its own preview URL over this one.
        get_pic();

    }



    /// <summary>
    /// 取得当前操作用户的 姓名和直属部门
    /// </summary>
    /// <param name="username"></param>
    private void get_user_info(string username)
    {

        // Single quotes in the username are doubled so they stay inside the SQL string literal; a
        // null username becomes an empty string.
        string str1 = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + (username ?? "").Replace("'", "''") + "'";

        DbConnNameSpace.DbConn PubConn = new DbConnNameSpace.DbConn();
        // The result table is named menuTable and read back by that name on the next line.
        DataSet Pubds = PubConn.GetDataSet(str1, "menuTable");

        DataTable    myTable = Pubds.Tables["menuTable"];

        // When no row matches, user_name, user_dept and user_position_all_code keep their ""
        // defaults and the assist code keeps its initial literal.
        if (myTable != null && myTable.Rows.Count > 0)
        {

            user_name = myTable.Rows[0]["name"].ToString();
            user_dept = myTable.Rows[0]["userdept"].ToString();

            // ToString on a DBNull column value gives "", so NULL columns arrive here as empty
            // strings.
            user_position_all_code = myTable.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = myTable.Rows[0]["assist_position_all_code"].ToString();

            // Appending "CS" and comparing with "CS" is true only for an empty value: "" + "CS" is
            // "CS", so the literal is restored, while "A1" + "CS" is "A1CS" and the stored value
            // is kept.
            if ((user_assist_position_all_code + "CS") == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }



        } //结束判断该记录存在已存在



    }


    /// <summary>
    /// Runs ten near-identical lookups, one per slot, on a single DbConn. Each reads
    /// content_ntext_0 for menu_name frist_pic_N and, when a row exists, sets picN.ImageUrl to
    /// "/Files/upload/image/" plus that stored file name. When a slot has no row, its ImageUrl is
    /// left as it is.
    /// </summary>
    private void get_pic()
    {
        DbConnNameSpace.DbConn DbPubConn = new DbConnNameSpace.DbConn();

        // The menu_name values use the spelling "frist_pic_N"; save_date and delete_date use the
        // same strings, so every place has to match exactly.
        string pub_onlinetable_str = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_1'";

        // MyTable寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs = DbPubConn.GetDataSet(pub_onlinetable_str, "menuTable");
        // Each lookup uses a different DataTable name (menuTable, menu2Table, and so on) and reads
        // it back by that name.
        DataTable MyTable = DbPubDs.Tables["menuTable"];

        // 如果返回的记录数大于零
        if (MyTable != null && MyTable.Rows.Count > 0)
        {
            // Only the first row is used. The prefix matches strPath in the upload handlers, so a
            // stored value such as a 16-character hash plus ".png" becomes a site-relative URL
            // under /Files/upload/image/.
            pic.ImageUrl = "/Files/upload/image/" + MyTable.Rows[0]["content_ntext_0"].ToString();


        }


        // Slot 2: same query pattern as slot 1, feeding pic2.
        string pub_onlinetable_str2 = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_2'";

        // MyTable 2寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs2 = DbPubConn.GetDataSet(pub_onlinetable_str2, "menu2Table");
        DataTable MyTable2 = DbPubDs2.Tables["menu2Table"];

        // 如果返回的记录数大于零
        if (MyTable2 != null && MyTable2.Rows.Count > 0)
        {
            pic2.ImageUrl = "/Files/upload/image/" + MyTable2.Rows[0]["content_ntext_0"].ToString();


        }

        // Slot 3: same pattern, feeding pic3.
        string pub_onlinetable_str3 = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_3'";

        // MyTable 3寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs3 = DbPubConn.GetDataSet(pub_onlinetable_str3, "menu3Table");
        DataTable MyTable3 = DbPubDs3.Tables["menu3Table"];

        // 如果返回的记录数大于零
        if (MyTable3 != null && MyTable3.Rows.Count > 0)
        {
            pic3.ImageUrl = "/Files/upload/image/" + MyTable3.Rows[0]["content_ntext_0"].ToString();


        }


        // Slot 4: same pattern, feeding pic4.
        string pub_onlinetable_str4 = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_4'";

        // MyTable 4寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs4 = DbPubConn.GetDataSet(pub_onlinetable_str4, "menu4Table");
        DataTable MyTable4 = DbPubDs4.Tables["menu4Table"];

        // 如果返回的记录数大于零
        if (MyTable4 != null && MyTable4.Rows.Count > 0)
        {
            pic4.ImageUrl = "/Files/upload/image/" + MyTable4.Rows[0]["content_ntext_0"].ToString();


        }

        // Slot 5: same pattern, feeding pic5.
        string pub_onlinetable_str5 = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_5'";

        // MyTable 5寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs5 = DbPubConn.GetDataSet(pub_onlinetable_str5, "menu5Table");
        DataTable MyTable5 = DbPubDs5.Tables["menu5Table"];

        // 如果返回的记录数大于零
        if (MyTable5 != null && MyTable5.Rows.Count > 0)
        {
            pic5.ImageUrl = "/Files/upload/image/" + MyTable5.Rows[0]["content_ntext_0"].ToString();


        }


        // Slot 6: same pattern, feeding pic6.
        string pub_onlinetable_str6 = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_6'";

        // MyTable 6寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs6 = DbPubConn.GetDataSet(pub_onlinetable_str6, "menu6Table");
        DataTable MyTable6 = DbPubDs6.Tables["menu6Table"];

        // 如果返回的记录数大于零
        if (MyTable6 != null && MyTable6.Rows.Count > 0)
        {
            pic6.ImageUrl = "/Files/upload/image/" + MyTable6.Rows[0]["content_ntext_0"].ToString();


        }

        // Slot 7: same pattern, feeding pic7.
        string pub_onlinetable_str7 = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_7'";

        // MyTable 7寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs7 = DbPubConn.GetDataSet(pub_onlinetable_str7, "menu7Table");
        DataTable MyTable7 = DbPubDs7.Tables["menu7Table"];

        // 如果返回的记录数大于零
        if (MyTable7 != null && MyTable7.Rows.Count > 0)
        {
            pic7.ImageUrl = "/Files/upload/image/" + MyTable7.Rows[0]["content_ntext_0"].ToString();


        }


        // Slot 8: same pattern, feeding pic8.
        string pub_onlinetable_str8 = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_8'";

        // MyTable 8寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs8 = DbPubConn.GetDataSet(pub_onlinetable_str8, "menu8Table");
        DataTable MyTable8 = DbPubDs8.Tables["menu8Table"];

        // 如果返回的记录数大于零
        if (MyTable8 != null && MyTable8.Rows.Count > 0)
        {
            pic8.ImageUrl = "/Files/upload/image/" + MyTable8.Rows[0]["content_ntext_0"].ToString();


        }


        // Slot 9: same pattern, feeding pic9.
        string pub_onlinetable_str9 = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_9'";

        // MyTable 9寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs9 = DbPubConn.GetDataSet(pub_onlinetable_str9, "menu9Table");
        DataTable MyTable9 = DbPubDs9.Tables["menu9Table"];

        // 如果返回的记录数大于零
        if (MyTable9 != null && MyTable9.Rows.Count > 0)
        {
            pic9.ImageUrl = "/Files/upload/image/" + MyTable9.Rows[0]["content_ntext_0"].ToString();


        }

        // Slot 10: same pattern, feeding pic10.
        string pub_onlinetable_str10 = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='frist_pic_10'";

        // MyTable 10寄存从数据库中调出的数据记录，作为菜单显示在页面上
        DataSet DbPubDs10 = DbPubConn.GetDataSet(pub_onlinetable_str10, "menu10Table");
        DataTable MyTable10 = DbPubDs10.Tables["menu10Table"];

        // 如果返回的记录数大于零
        if (MyTable10 != null && MyTable10.Rows.Count > 0)
        {
            pic10.ImageUrl = "/Files/upload/image/" + MyTable10.Rows[0]["content_ntext_0"].ToString();


        }

    }





    /// <summary>
    /// Returns the first length characters of param, or "" when param is empty. Substring throws
    /// ArgumentOutOfRangeException when length is greater than param.Length, for example Left("ab",
    /// 3).
    /// </summary>
    private string Left(string param, int length) //取左n个字符
    {
        string result = "";
        if (param.Length > 0)
        {
            // For example, Left("abcdef", 2) gives "ab".
            result = param.Substring(0, length);
        }
        return result;
    }//取左字符串结束


    /// <summary>
    /// Returns the last length characters of param, or "" when param is empty. A length greater
    /// than param.Length makes the start index negative, and Substring throws.
    /// </summary>
    private string Right(string param, int length)  //取右n个字符
    {
        string result = "";
        if (param.Length > 0)
        {
            // For example, Right("abcdef", 2) starts at index 6 - 2 = 4 and gives "ef".
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }//取右字符n个字符结束 

    //以下是上传代码
    protected void btn_upload_Click(object sender, EventArgs e)
    {
        // Upload flow for slot 1. It checks in order that a file was posted, that its extension is
        // allowed, and that it is under the size limit; each failure clears the preview and shows
        // its own message in lbl_pic. On success it saves the file, writes a reduced copy when the
        // image is too wide, and records the chosen file name in the frist_pic_1 row.
        bool fileOk = false;
        // HasFile is false when no file was chosen or the posted file is empty.
        if (pic_upload.HasFile)
        {
            // GetExtension keeps the leading dot, and lowercasing makes "Photo.JPG" give ".jpg",
            // so case does not matter to IsImage. A name with no extension gives "" and is
            // rejected.
            string fileExtension = System.IO.Path.GetExtension(pic_upload.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                // The limit is strict: ContentLength is in bytes, and 2048000 (2000 × 1024) is
                // rejected while 2047999 passes.
                if (pic_upload.PostedFile.ContentLength < 2048000)
                {


                    // abc ends up holding the file name written to the database: newpic by
                    // default, or newpic2 when a reduced copy is made.
                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        // Creates the upload folder on first use so that SaveAs below does not
                        // fail on a missing directory.
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    // CreatePasswordHash salts the client file name with 4 random bytes, so the
                    // result is 16 lowercase hex characters that differ on each call even for the
                    // same upload; the lowercased extension is kept on the end.
                    string newpic = CreatePasswordHash(pic_upload.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    // A second call with a fresh random salt, so newpic2 is a different name from
                    // newpic. It names the reduced copy, and the original file is not overwritten.
                    string newpic2 = CreatePasswordHash(pic_upload.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    // The upload is written in full under the newpic name before its width is
                    // read.
                    pic_upload.PostedFile.SaveAs(todir);





                    // Image.FromFile keeps the file open until Dispose, so bitmap must be disposed
                    // on every path that reaches this line.
                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    // Only images wider than 768 pixels get a second file. For example, a width of
                    // 1024 takes this branch and a width of exactly 768 does not.
                    if (OldWidth > 768)
                    {

                        // The thumbnail helper is built from the saved original file's path.
                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        // Passes the target width 768 and the physical path of the second name, so
                        // the original file stays at todir under newpic.
                        OldFile.ReducedImageWidth(768, photodizhi);

                        // Releases the image held by the helper through the ResourceImage it
                        // exposes.
                        OldFile.ResourceImage.Dispose();

                        // From here on, the database row for a wide image points to the newpic2
                        // file and not to the original.
                        abc = newpic2;

                    }



                    // Releases the original file opened by FromFile.
                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic.Text = "";
                    // Runs after the file work, so the frist_pic_1 row is replaced only once the
                    // files are written; an exception thrown earlier leaves the old row in place.
                    save_date(abc, "frist_pic_1");

                }
                else
                {
                    // File too large: the preview is cleared and the existing database row is left
                    // unchanged.
                    pic.ImageUrl = "";
                    lbl_pic.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                // Extension not in IsImage's list: the preview is cleared and no file or row is
                // written.
                pic.ImageUrl = "";
                lbl_pic.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            // Nothing posted for slot 1: the preview is cleared and the stored row is left as it
            // was.
            pic.ImageUrl = "";
            lbl_pic.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click方法

    /// <summary>
    /// Same flow as btn_upload_Click, using pic_upload2, pic2 and lbl_pic2 and saving to the
    /// frist_pic_2 row.
    /// </summary>
    protected void btn_upload_Click2(object sender, EventArgs e)
    {
        bool fileOk = false;
        if (pic_upload2.HasFile)
        {
            string fileExtension = System.IO.Path.GetExtension(pic_upload2.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                if (pic_upload2.PostedFile.ContentLength < 2048000)
                {


                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    string newpic = CreatePasswordHash(pic_upload2.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    string newpic2 = CreatePasswordHash(pic_upload2.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    pic_upload2.PostedFile.SaveAs(todir);





                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    if (OldWidth > 768)
                    {

                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        OldFile.ReducedImageWidth(768, photodizhi);

                        OldFile.ResourceImage.Dispose();

                        abc = newpic2;

                    }



                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic2.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic2.Text = "";
                    save_date(abc, "frist_pic_2");

                }
                else
                {
                    pic2.ImageUrl = "";
                    lbl_pic2.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic2.ImageUrl = "";
                lbl_pic2.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic2.ImageUrl = "";
            lbl_pic2.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click2方法

    /// <summary>
    /// Same flow as btn_upload_Click, using pic_upload3, pic3 and lbl_pic3 and saving to the
    /// frist_pic_3 row.
    /// </summary>
    protected void btn_upload_Click3(object sender, EventArgs e)
    {
        bool fileOk = false;
        if (pic_upload3.HasFile)
        {
            string fileExtension = System.IO.Path.GetExtension(pic_upload3.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                if (pic_upload3.PostedFile.ContentLength < 2048000)
                {


                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    string newpic = CreatePasswordHash(pic_upload3.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    string newpic2 = CreatePasswordHash(pic_upload3.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    pic_upload3.PostedFile.SaveAs(todir);





                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    if (OldWidth > 768)
                    {

                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        OldFile.ReducedImageWidth(768, photodizhi);

                        OldFile.ResourceImage.Dispose();

                        abc = newpic2;

                    }



                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic3.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic3.Text = "";
                    save_date(abc, "frist_pic_3");

                }
                else
                {
                    pic3.ImageUrl = "";
                    lbl_pic3.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic3.ImageUrl = "";
                lbl_pic3.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic3.ImageUrl = "";
            lbl_pic3.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click3方法

    /// <summary>
    /// Same flow as btn_upload_Click, using pic_upload4, pic4 and lbl_pic4 and saving to the
    /// frist_pic_4 row.
    /// </summary>
    protected void btn_upload_Click4(object sender, EventArgs e)
    {
        bool fileOk = false;
        if (pic_upload4.HasFile)
        {
            string fileExtension = System.IO.Path.GetExtension(pic_upload4.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                if (pic_upload4.PostedFile.ContentLength < 2048000)
                {


                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    string newpic = CreatePasswordHash(pic_upload4.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    string newpic2 = CreatePasswordHash(pic_upload4.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    pic_upload4.PostedFile.SaveAs(todir);





                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    if (OldWidth > 768)
                    {

                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        OldFile.ReducedImageWidth(768, photodizhi);

                        OldFile.ResourceImage.Dispose();

                        abc = newpic2;

                    }

                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic4.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic4.Text = "";
                    save_date(abc, "frist_pic_4");

                }
                else
                {
                    pic4.ImageUrl = "";
                    lbl_pic4.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic4.ImageUrl = "";
                lbl_pic4.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic4.ImageUrl = "";
            lbl_pic4.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click4方法

    /// <summary>
    /// Same flow as btn_upload_Click, using pic_upload5, pic5 and lbl_pic5 and saving to the
    /// frist_pic_5 row.
    /// </summary>
    protected void btn_upload_Click5(object sender, EventArgs e)
    {
        bool fileOk = false;
        if (pic_upload5.HasFile)
        {
            string fileExtension = System.IO.Path.GetExtension(pic_upload5.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                if (pic_upload5.PostedFile.ContentLength < 2048000)
                {


                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    string newpic = CreatePasswordHash(pic_upload5.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    string newpic2 = CreatePasswordHash(pic_upload5.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    pic_upload5.PostedFile.SaveAs(todir);





                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    if (OldWidth > 768)
                    {

                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        OldFile.ReducedImageWidth(768, photodizhi);

                        OldFile.ResourceImage.Dispose();

                        abc = newpic2;

                    }



                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic5.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic5.Text = "";
                    save_date(abc, "frist_pic_5");

                }
                else
                {
                    pic5.ImageUrl = "";
                    lbl_pic5.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic5.ImageUrl = "";
                lbl_pic5.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic5.ImageUrl = "";
            lbl_pic5.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click5方法

    /// <summary>
    /// Same flow as btn_upload_Click, using pic_upload6, pic6 and lbl_pic6 and saving to the
    /// frist_pic_6 row.
    /// </summary>
    protected void btn_upload_Click6(object sender, EventArgs e)
    {
        bool fileOk = false;
        if (pic_upload6.HasFile)
        {
            string fileExtension = System.IO.Path.GetExtension(pic_upload6.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                if (pic_upload6.PostedFile.ContentLength < 2048000)
                {


                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    string newpic = CreatePasswordHash(pic_upload6.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    string newpic2 = CreatePasswordHash(pic_upload6.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    pic_upload6.PostedFile.SaveAs(todir);





                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    if (OldWidth > 768)
                    {

                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        OldFile.ReducedImageWidth(768, photodizhi);

                        OldFile.ResourceImage.Dispose();

                        abc = newpic2;

                    }



                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic6.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic6.Text = "";
                    save_date(abc, "frist_pic_6");

                }
                else
                {
                    pic6.ImageUrl = "";
                    lbl_pic6.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic6.ImageUrl = "";
                lbl_pic6.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic6.ImageUrl = "";
            lbl_pic6.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click6方法

    /// <summary>
    /// Same flow as btn_upload_Click, using pic_upload7, pic7 and lbl_pic7 and saving to the
    /// frist_pic_7 row.
    /// </summary>
    protected void btn_upload_Click7(object sender, EventArgs e)
    {
        bool fileOk = false;
        if (pic_upload7.HasFile)
        {
            string fileExtension = System.IO.Path.GetExtension(pic_upload7.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                if (pic_upload7.PostedFile.ContentLength < 2048000)
                {


                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    string newpic = CreatePasswordHash(pic_upload7.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    string newpic2 = CreatePasswordHash(pic_upload7.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    pic_upload7.PostedFile.SaveAs(todir);





                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    if (OldWidth > 768)
                    {

                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        OldFile.ReducedImageWidth(768, photodizhi);

                        OldFile.ResourceImage.Dispose();

                        abc = newpic2;

                    }



                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic7.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic7.Text = "";
                    save_date(abc, "frist_pic_7");

                }
                else
                {
                    pic7.ImageUrl = "";
                    lbl_pic7.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic7.ImageUrl = "";
                lbl_pic7.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic7.ImageUrl = "";
            lbl_pic7.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click7方法

    /// <summary>
    /// Same flow as btn_upload_Click, using pic_upload8, pic8 and lbl_pic8 and saving to the
    /// frist_pic_8 row.
    /// </summary>
    protected void btn_upload_Click8(object sender, EventArgs e)
    {
        bool fileOk = false;
        if (pic_upload8.HasFile)
        {
            string fileExtension = System.IO.Path.GetExtension(pic_upload8.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                if (pic_upload8.PostedFile.ContentLength < 2048000)
                {


                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    string newpic = CreatePasswordHash(pic_upload8.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    string newpic2 = CreatePasswordHash(pic_upload8.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    pic_upload8.PostedFile.SaveAs(todir);





                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    if (OldWidth > 768)
                    {

                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        OldFile.ReducedImageWidth(768, photodizhi);

                        OldFile.ResourceImage.Dispose();

                        abc = newpic2;

                    }


                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic8.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic8.Text = "";
                    save_date(abc, "frist_pic_8");

                }
                else
                {
                    pic8.ImageUrl = "";
                    lbl_pic8.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic8.ImageUrl = "";
                lbl_pic8.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic8.ImageUrl = "";
            lbl_pic8.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click8方法

    /// <summary>
    /// Same flow as btn_upload_Click, using pic_upload9, pic9 and lbl_pic9 and saving to the
    /// frist_pic_9 row.
    /// </summary>
    protected void btn_upload_Click9(object sender, EventArgs e)
    {
        bool fileOk = false;
        if (pic_upload9.HasFile)
        {
            string fileExtension = System.IO.Path.GetExtension(pic_upload9.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                if (pic_upload9.PostedFile.ContentLength < 2048000)
                {


                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    string newpic = CreatePasswordHash(pic_upload9.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    string newpic2 = CreatePasswordHash(pic_upload9.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    pic_upload9.PostedFile.SaveAs(todir);





                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    if (OldWidth > 768)
                    {

                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        OldFile.ReducedImageWidth(768, photodizhi);

                        OldFile.ResourceImage.Dispose();

                        abc = newpic2;

                    }



                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic9.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic9.Text = "";
                    save_date(abc, "frist_pic_9");

                }
                else
                {
                    pic9.ImageUrl = "";
                    lbl_pic9.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic9.ImageUrl = "";
                lbl_pic9.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic9.ImageUrl = "";
            lbl_pic9.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click9方法

    /// <summary>
    /// Same flow as btn_upload_Click, using pic_upload10, pic10 and lbl_pic10 and saving to the
    /// frist_pic_10 row.
    /// </summary>
    protected void btn_upload_Click10(object sender, EventArgs e)
    {
        bool fileOk = false;
        if (pic_upload10.HasFile)
        {
            string fileExtension = System.IO.Path.GetExtension(pic_upload10.FileName).ToLower();
            fileOk = IsImage(fileExtension);
            if (fileOk)
            {
                if (pic_upload10.PostedFile.ContentLength < 2048000)
                {


                    string abc = "";
                    //开始编辑上传文件的路径 和名称
                    string strPath = "/Files/upload/image/";
                    //定义上传文件的存放路径
                    if (!System.IO.Directory.Exists(Server.MapPath(strPath)))
                    {
                        System.IO.Directory.CreateDirectory(Server.MapPath(strPath));
                    }//判断目录是否存在 -- 4 -- 结束 


                    string newpic = CreatePasswordHash(pic_upload10.FileName + "", 4) + fileExtension;
                    //新图片名

                    abc = newpic;

                    string newpic2 = CreatePasswordHash(pic_upload10.FileName + "", 4) + fileExtension;
                    //sfyJTlgo   s这是新图片名 code

                    string xsvew = strPath + newpic;
                    //变成指定格式的文件目录 这是老图片路径

                    string gsvew = strPath + newpic2;
                    //这是新图片路径

                    string todir = Server.MapPath(xsvew); //server.mappath就是在服务器中的绝对路径
                    //移动文件到指定格式的文件目录

                    string photodizhi = Server.MapPath(gsvew);
                    pic_upload10.PostedFile.SaveAs(todir);





                    System.Drawing.Image bitmap = System.Drawing.Image.FromFile(todir);
                    int OldWidth = System.Convert.ToInt32(bitmap.Width);
                    if (OldWidth > 768)
                    {

                        ImageThumbnailNamespace.ImageThumbnail OldFile = new ImageThumbnailNamespace.ImageThumbnail(todir);

                        OldFile.ReducedImageWidth(768, photodizhi);

                        OldFile.ResourceImage.Dispose();

                        abc = newpic2;

                    }



                    bitmap.Dispose();



                    //对上传的图片 进行压缩。
                    pic10.ImageUrl = xsvew;

                    //结果返回
                    lbl_pic10.Text = "";
                    save_date(abc, "frist_pic_10");

                }
                else
                {
                    pic10.ImageUrl = "";
                    lbl_pic10.Text = "文件大小超出2M！请重新选择！";
                }
            }
            else
            {
                pic10.ImageUrl = "";
                lbl_pic10.Text = "要上传的文件类型不对！请重新选择！";
            }
        }
        else
        {
            pic10.ImageUrl = "";
            lbl_pic10.Text = "请选择要上传的图片！";
        }

    }//结束btn_upload_Click10方法
    //以上是上传代码







    protected void btn_delete_Click1(object sender, EventArgs e)
    {
        // Clears slot 1 by removing its row; the image files on disk are not touched. delete_date
        // then reloads the page so the previews are rebuilt without this slot.
        delete_date("frist_pic_1");

    }//结束btn_delete_Click1方法



    /// <summary>
    /// Slot 2 delete: removes the frist_pic_2 row through delete_date.
    /// </summary>
    protected void btn_delete_Click2(object sender, EventArgs e)
    {
        delete_date("frist_pic_2");

    }//结束btn_delete_Click2方法


    /// <summary>
    /// Slot 3 delete: removes the frist_pic_3 row.
    /// </summary>
    protected void btn_delete_Click3(object sender, EventArgs e)
    {
        delete_date("frist_pic_3");

    }//结束btn_delete_Click3方法



    /// <summary>
    /// Slot 4 delete: removes the frist_pic_4 row.
    /// </summary>
    protected void btn_delete_Click4(object sender, EventArgs e)
    {
        delete_date("frist_pic_4");

    }//结束btn_delete_Click4方法



    /// <summary>
    /// Slot 5 delete: removes the frist_pic_5 row.
    /// </summary>
    protected void btn_delete_Click5(object sender, EventArgs e)
    {
        delete_date("frist_pic_5");

    }//结束btn_delete_Click5方法



    /// <summary>
    /// Slot 6 delete: removes the frist_pic_6 row.
    /// </summary>
    protected void btn_delete_Click6(object sender, EventArgs e)
    {
        delete_date("frist_pic_6");

    }//结束btn_delete_Click6方法



    /// <summary>
    /// Slot 7 delete: removes the frist_pic_7 row.
    /// </summary>
    protected void btn_delete_Click7(object sender, EventArgs e)
    {
        delete_date("frist_pic_7");

    }//结束btn_delete_Click7方法



    /// <summary>
    /// Slot 8 delete: removes the frist_pic_8 row.
    /// </summary>
    protected void btn_delete_Click8(object sender, EventArgs e)
    {
        delete_date("frist_pic_8");

    }//结束btn_delete_Click8方法



    /// <summary>
    /// Slot 9 delete: removes the frist_pic_9 row.
    /// </summary>
    protected void btn_delete_Click9(object sender, EventArgs e)
    {
        delete_date("frist_pic_9");

    }//结束btn_delete_Click9方法



    /// <summary>
    /// Slot 10 delete: removes the frist_pic_10 row.
    /// </summary>
    protected void btn_delete_Click10(object sender, EventArgs e)
    {
        delete_date("frist_pic_10");

    }//结束btn_delete_Click10方法








    /// <summary>
    /// 保存前台页面数据
    /// </summary>
    private void save_date(string picName, string menuName)
    {

        // Replaces a slot's row by deleting and then inserting, so the slot is left with exactly
        // one row holding the new file name and the user's username, name and timestamp. menuName
        // and picName go into the SQL unescaped; callers pass only the fixed frist_pic_N strings
        // and hash-based file names.
        DbConnNameSpace.DbConn DbPubConn = new DbConnNameSpace.DbConn();

        //先删除 
        string str1 = "delete from drp_weixin_system_setup where menu_name='" + menuName + "'";

        // The delete runs as its own statement first; if the insert below then fails, the slot is
        // left with no row and get_pic leaves its preview as it was.
        DbPubConn.ExecSQL(str1);


        // The username and name have single quotes doubled before going into SQL literals. The
        // time is written as text in 24-hour "yyyy-MM-dd HH:mm:ss" form from the server's local
        // clock.
        str1 = "insert into drp_weixin_system_setup (menu_name,content_ntext_0,inputor,input_name,input_time) values ('" + menuName + "','" + picName + "','" + (user_username ?? "").Replace("'", "''") + "','" + (user_name ?? "").Replace("'", "''") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";


        // The insert runs as a second ExecSQL call, separate from the delete above.
        DbPubConn.ExecSQL(str1);

    } //结束save_date 方法



    /// <summary>
    /// 删除前台页面数据
    /// </summary>
    private void delete_date(string menuName)
    {

        // Removes every row for the given slot, then tells the browser to load the page again.
        // That new request runs Page_Load and get_pic with the row gone, and the preview from this
        // postback, built before the delete, is replaced.
        DbConnNameSpace.DbConn DbPubConn = new DbConnNameSpace.DbConn();

        //先删除
        string str1 = "delete from drp_weixin_system_setup where menu_name='" + menuName + "'";

        // Only the database row is removed; files saved under /Files/upload/image/ stay on disk.
        DbPubConn.ExecSQL(str1);


        // Writes a script that points the window at product_list_upload_pic.aspx, turning the
        // postback into a fresh GET of the same page.
        Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.self.location='product_list_upload_pic.aspx';</script>");

    }






    /// <summary>
    /// Returns true only when the lowercased input exactly equals one of the four listed
    /// extensions, dot included. For example, ".PNG" gives true, while ".jpeg" and "" give false.
    /// </summary>
    public bool IsImage(string str)
    {
        bool result = false;
        string fileExtension = str.ToLower();
        // ".jpeg" and ".tif" are not in this list, so uploads with those extensions are rejected.
        string[] allowExtension = { ".jpg", ".gif", ".bmp", ".png" }; //定义上传文件的类型字符串
        foreach (string extension in allowExtension)
        {
            // The loop stops at the first match.
            if (fileExtension == extension)
            {

                result = true;
                break;
            }
        }//foreach循环体结束
        return result;
    }//结束IsImage方法


    /// <summary>
    /// Fills saltLenght bytes from the cryptographic random generator and returns them
    /// Base64-encoded. For 4 bytes that is 8 characters, ending in "==".
    /// </summary>
    public string CreateSalt(int saltLenght)
    {
        // A new generator is created on each call; every call returns fresh random bytes.
        System.Security.Cryptography.RNGCryptoServiceProvider cryptoService = new System.Security.Cryptography.RNGCryptoServiceProvider();
        byte[] buffer = new byte[saltLenght];
        cryptoService.GetBytes(buffer);
        // Base64 output length is 4 × ceil(n / 3) characters, so n = 4 gives 8.
        return Convert.ToBase64String(buffer);
    }//生成指定长度字节和哈希,返回base64结果

    /// <summary>
    /// Appends a random Base64 salt of saltLenght bytes to pwd, takes its SHA1 hash as hex,
    /// lowercases it and keeps the first 16 characters. Because the salt is random, the same pwd
    /// gives a different result on each call; the upload handlers rely on this to get two distinct
    /// file names.
    /// </summary>
    public string CreatePasswordHash(string pwd, int saltLenght)
    {

        // With saltLenght 4, as used by the upload handlers, 8 salt characters are appended to the
        // file name.
        string saltValue = CreateSalt(saltLenght);

        string pwd_separate = pwd + saltValue;
        // HashPasswordForStoringInConfigFile with "sha1" returns 40 uppercase hex characters.
        string passwordHash = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pwd_separate, "sha1");
        // Lowercased and cut to 16 of the 40 hex characters, which gives the 16-character base
        // used for upload file names.
        passwordHash = passwordHash.ToLower().Substring(0, 16);
        return passwordHash;
    }//返回sha1哈希值

}
