/*
 * Shows one member's code, name and email in a popup page and lets the user move that member to
 * another member group. The member and current group come from the memId and groupId query-string
 * values. Page_Load opens a MySQL connection through CDBUtil and sets the labels in the session
 * language. On first load it fills the member labels and the group list. Button1 writes the chosen
 * group to the members table, reloads the opener window and closes the popup. Button2 only closes
 * the popup, and OnUnload closes the connection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;

    public class SyncDataToLIM_ChangeMemberGroup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lbCode;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label lbName;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label lbEmail;
        protected System.Web.UI.WebControls.Label lbMemberGroup;
        
        protected System.Web.UI.WebControls.DropDownList ddlMemberGroup;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;

        /// <summary>
        /// This placeholder is replaced by the connection from EstablishConnection on every request
        /// and closed in OnUnload, so every query in this page goes through it.
        /// </summary>
        MySqlConnection Conn = new MySqlConnection();
        POSMySQL.POSControl.CDBUtil objDB = new POSMySQL.POSControl.CDBUtil();
        public string optionCmd = "";
        public string script = "";

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        protected ASP.GlobalParam ApplicationInstance
        {
            get
            {
                return ((ASP.GlobalParam)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Language 2 selects the Thai labels in setLbTheme, so a session without a language
            // gets Thai text.
            if (Session["LangID"] == null) { Session["LangID"] = 2; }            
            Conn = objDB.EstablishConnection();

            // A "-1" default stands for a missing value: createLabel then shows dashes, and the
            // dropdown selects its "-1" placeholder.
            String id = "-1";
            String memId = "-1";
            if (Request.QueryString.Get("groupId") != null) { id = Request.QueryString.Get("groupId").ToString(); }
            if (Request.QueryString.Get("memId") != null) { memId = Request.QueryString.Get("memId").ToString(); }

            int lang = Convert.ToInt32(Session["LangID"]);

            // The labels are set on every request, postbacks included, while the bound data below
            // is loaded only on the first request.
            setLbTheme(lang);

            if (!IsPostBack)
            {
                createLabel(memId);
                createDDListMemberGroup(id);
            }
        }

        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);
            // The connection opened in Page_Load is closed here once the page has finished its
            // lifecycle.
            Conn.Close();
        }

        protected void setLbTheme(int lang)
        {
            if (lang == 2)
            {
                Label1.Text = "เปลี่ยนกลุ่ม Member";
                Label2.Text = "รหัส";
                Label3.Text = "ชื่อ-นามสกุล";
                lbMemberGroup.Text = "กลุ่ม";
            }
            else
            {
                Label1.Text = "Change Member Group";
                Label2.Text = "Member Code";
                Label3.Text = "Member Name";
                lbMemberGroup.Text = "Member Group";
            }
        }
        
        protected void createLabel(String memId)
        {
            int memberId;
            // A non-numeric memId such as "abc" fails TryParse and shows dashes like a missing
            // one, and the query is built only from the parsed integer.
            if (memId == "-1" || !int.TryParse(memId, out memberId))
            {
                lbCode.Text = "-";
                lbName.Text = "-";
                lbEmail.Text = "-";
            }
            else
            {
                String sql = "select * from members where 1=1 and MemberID = " + memberId.ToString(CultureInfo.InvariantCulture);
                DataTable Dt = new DataTable();
                Dt = objDB.List(sql, Conn);

                // If no member row matches, the labels keep the text they were declared with.
                if (Dt.Rows.Count > 0)
                {
                    lbCode.Text = Dt.Rows[0]["MemberCode"].ToString();
                    lbName.Text = Dt.Rows[0]["MemberFirstName"].ToString() + " " + Dt.Rows[0]["MemberLastName"].ToString();
                    lbEmail.Text = Dt.Rows[0]["MemberEmail"].ToString();
                }
            }
        }

        protected void createDDListMemberGroup(String id)
        {
            String sql = "select * from membergroup where deleted = 0";
            DataTable Dt = new DataTable();

            Dt = objDB.List(sql, Conn);
            ddlMemberGroup.DataSource = Dt;
            ddlMemberGroup.DataTextField = "MemberGroupName";
            ddlMemberGroup.DataValueField = "MemberGroupID";
            ddlMemberGroup.DataBind();
            // The placeholder goes in after DataBind, because binding replaces the items. Its
            // value "-1" matches the default groupId, so a request without a group selects it.
            ddlMemberGroup.Items.Insert(0, "-- Select Member Group --");
            ddlMemberGroup.Items[0].Value = "-1";
            // With groupId=3, the item whose MemberGroupID is 3 becomes the selection.
            ddlMemberGroup.SelectedValue = id;
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            String memId = "0";

            String sql = "";
            String memGrp = ddlMemberGroup.SelectedValue;
            // With the placeholder chosen, nothing is saved and the popup stays open.
            if (memGrp == "-1") { return; }

            // Here a missing memId defaults to "0", not "-1".
            if (Request.QueryString.Get("memId") != null) { memId = Request.QueryString.Get("memId").ToString(); }

            try
            {
                int memGrpId;
                int memberId;
                // The update runs only when both values parse. For group "4" and member "17" it
                // runs UPDATE members SET MemberGroupID = 4 WHERE MemberID = 17; and otherwise the
                // popup closes with no change.
                if ((memGrp != "") && (memId != "") && int.TryParse(memGrp, out memGrpId) && int.TryParse(memId, out memberId))
                {
                    sql = "UPDATE members SET MemberGroupID = " + memGrpId.ToString(CultureInfo.InvariantCulture) + " WHERE MemberID = " + memberId.ToString(CultureInfo.InvariantCulture) + ";";
                    objDB.sqlExecute(sql, Conn);
                }
                // Reloading the opener lets the page that opened this popup show the new group
                // before the popup closes.
                Page.ClientScript.RegisterStartupScript(typeof(Page), "closePage", "window.opener.location.reload();window.close();", true);
            }
            catch (Exception)
            {
            }
            
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Cancel closes the popup without reloading the opener, since nothing changed.
            Page.ClientScript.RegisterStartupScript(typeof(Page), "closePage", "window.close();", true);
        }
    }
