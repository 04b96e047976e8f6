/*
 * Registers a blood donor through a single form page. On the first request it preselects a
 * country, starts the wizard at its first step and shows the registration table. Country and state
 * changes refill the state, district and city lists through state_id, dist_id and city, each
 * querying by the selected country text and, when filtering by state, the state text. Submitting
 * collects the form values, builds an id from the clock and calls the donator_reg stored
 * procedure, then reports the outcome in lblmsg.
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


public partial class donator_reg2 : System.Web.UI.Page
{ 
    /// <summary>
    /// Set only in imgsubmit_Click, and the page object is recreated on every request, so the value
    /// does not carry across postbacks.
    /// </summary>
    private string id = "";
    private string gender = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The client script's return value decides the postback: if donator() returns false, the
        // browser cancels the click and imgsubmit_Click never runs.
        imgsubmit.Attributes.Add("OnClick", "JavaScript:return donator()");

        // Defaults apply only on the first request; on postbacks view state keeps the user's
        // choices, which resetting here would overwrite.
        if (!IsPostBack)
        {
            Page.MaintainScrollPositionOnPostBack = true;

            // Fixed position 98, the 99th entry. Setting it in code does not raise
            // drp_cun_SelectedIndexChanged, so the state and city lists stay unfilled until the
            // user changes the country.
            drp_cun.SelectedIndex = 98;

            Wizard1.ActiveStepIndex = 0;

            tbl_reg.Visible = true;
        }
    }

    /// <summary>
    /// Rebuilds the state list first and clears districts, then loads every city of the country,
    /// because no state has been chosen yet.
    /// </summary>
    protected void drp_cun_SelectedIndexChanged(object sender, EventArgs e)
    {
        state_id();

        city(1);
    }

    /// <summary>
    /// Both calls filter by country and state, and dist_id itself calls city(0) again before
    /// loading the districts.
    /// </summary>
    protected void drp_state_SelectedIndexChanged(object sender, EventArgs e)
    {
        city(0);

        dist_id(0);
    }

    protected void imgback_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        Response.Redirect("Home.aspx");
    }

    protected void imgsubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        // Created outside the try so the finally block can close it even when Open or the
        // procedure call throws.
        string c = Common.connect();
        SqlConnection con = new SqlConnection(c);

        try
        {
            if (rdfe.Checked)
            {
                gender = rdfe.Text;
            }
            else if (rdmale.Checked)
            {
                gender = rdmale.Text;
            }

            // ToFileTime counts 100-nanosecond ticks since 1601 UTC, currently an 18-digit number,
            // so the id is 19 characters and fits the 20-character @id.
            id = "D" + DateTime.Now.ToFileTime().ToString();

            con.Open();
            SqlCommand cmd = new SqlCommand("donator_reg", con);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter parm;
            parm = cmd.Parameters.Add("@nm", System.Data.SqlDbType.VarChar, 100);
            parm.Value = txt_nm.Text.Trim();
            parm = cmd.Parameters.Add("@add", System.Data.SqlDbType.VarChar, 200);
            parm.Value = txt_add.Text.Trim();
            parm = cmd.Parameters.Add("@ph", System.Data.SqlDbType.VarChar, 50);
            parm.Value = txt_ph.Text.Trim();
            parm = cmd.Parameters.Add("@cun", System.Data.SqlDbType.VarChar, 20);
            // Places are sent as displayed text, so a selected placeholder such as "No State" is
            // stored as it stands; an empty list makes SelectedItem null and the catch reports the
            // error.
            parm.Value = drp_cun.SelectedItem.Text;
            parm = cmd.Parameters.Add("@state", System.Data.SqlDbType.VarChar, 20);
            parm.Value = drp_state.SelectedItem.Text;
            parm = cmd.Parameters.Add("@district", System.Data.SqlDbType.VarChar, 20);
            parm.Value = drp_district.SelectedItem.Text;
            parm = cmd.Parameters.Add("@city", System.Data.SqlDbType.VarChar, 20);
            parm.Value = drp_city.SelectedItem.Text;
            parm = cmd.Parameters.Add("@bgroup", System.Data.SqlDbType.VarChar, 10);
            parm.Value = drpbgroup.SelectedItem.Text;
            parm = cmd.Parameters.Add("@email", System.Data.SqlDbType.VarChar, 50);
            parm.Value = txt_email.Text.Trim();
            parm = cmd.Parameters.Add("@age", System.Data.SqlDbType.VarChar, 10);
            parm.Value = txt_age.Text.Trim();
            parm = cmd.Parameters.Add("@id", System.Data.SqlDbType.VarChar, 20);
            parm.Value = id;
            parm = cmd.Parameters.Add("@pass", System.Data.SqlDbType.VarChar, 20);
            parm.Value = txt_pass.Text.Trim();
            parm = cmd.Parameters.Add("@sex", System.Data.SqlDbType.Char, 10);
            parm.Value = gender;
            parm = cmd.Parameters.Add("@des", System.Data.SqlDbType.VarChar, 50);
            parm.Value = txt_disease.Text.Trim();
            parm = cmd.Parameters.Add("@wight", System.Data.SqlDbType.Int);
            // The column is typed Int but given text; the conversion happens when the command
            // runs, so non-numeric weight ends up in the catch.
            parm.Value = txt_wight.Text.Trim();
            parm = cmd.Parameters.Add("@ldate", System.Data.SqlDbType.VarChar, 50);
            parm.Value = txt_ldate.Text.Trim();


            cmd.ExecuteNonQuery();

            tbl_reg.Visible = false;

            lblmsg.Visible = true;
            // Label text is rendered unencoded, so the font tag colours the id.
            lblmsg.Text = "Your registration has been completed successfully.Your id : <font color=blue>" + id + "</font>";
        }
        catch (Exception ex)
        {
            lblmsg.Visible = true;
            // The form stays visible, so the user can correct the input and submit again.
            lblmsg.Text = ex.Message;
        }
        finally
        {
            con.Close();
        }
    }

    /// <summary>
    /// Loads the states of the selected country, resetting districts because they belong to the
    /// previous country. When the country has no states, dist_id(1) lists the districts of the
    /// whole country instead.
    /// </summary>
    private void state_id()
    {
        string c = Common.connect();
        SqlConnection con = new SqlConnection(c);
        
        try
        {
            string strq = "select state_nm,state_id from tblState where Count_id in(select Count_id from tblCountry where Country=@country)";
            SqlDataAdapter da = new SqlDataAdapter(strq, con);
            da.SelectCommand.Parameters.AddWithValue("@country", drp_cun.SelectedItem.Text);
            DataSet ds = new DataSet();
            da.Fill(ds);

            drp_state.Items.Clear();

            drp_district.Items.Clear();
            drp_district.Items.Insert(0, "Select District");

            if (ds.Tables[0].Rows.Count > 0)
            {
                drp_state.DataSource = ds;
                drp_state.DataBind();
                // Inserted after DataBind, because binding replaces all the existing items.
                drp_state.Items.Insert(0, "Select State");
            }
            else
            {
                drp_state.Items.Insert(0, "No State");
                dist_id(1);
            }
        }
        catch (Exception e)
        {
            // The lists are cleared only after Fill succeeds, so a failed query leaves the
            // previous items in place and writes the full exception into the response.
            Response.Write(e.ToString());
        }
        finally
        {
            con.Close();
        }
    }

    /// <summary>
    /// Mode 0 filters by country and state names and mode 1 by country only. Any other value leaves
    /// the query text empty, so Fill throws into the catch.
    /// </summary>
    private void dist_id(int s_status)
    {
        string c = Common.connect();
        SqlConnection con = new SqlConnection(c);

        try
        {
            // Refreshes the cities by state before the district query, so a state change updates
            // both lists.
            city(0);
            string strq = "";

            if (s_status == 0)
            {
                strq = "select Dist_nm,Dist_id from tblDistrict where Count_id in" +
                        "(select Count_id from tblCountry where Country=@country) and State_id in" +
                        "(select State_id from tblState where State_nm=@state)";
            }
            else if (s_status == 1)
            {
                strq = "select Dist_nm,Dist_id from tblDistrict where Count_id in" +
                       "(select Count_id from tblCountry where Country=@country)";
            }

            SqlDataAdapter da = new SqlDataAdapter(strq, con);
            da.SelectCommand.Parameters.AddWithValue("@country", drp_cun.SelectedItem.Text);
            if (s_status == 0)
            {
                da.SelectCommand.Parameters.AddWithValue("@state", drp_state.SelectedItem.Text);
            }
            DataSet ds = new DataSet();
            da.Fill(ds);

            drp_district.Items.Clear();

            if (ds.Tables[0].Rows.Count > 0)
            {
                drp_district.DataSource = ds;
                drp_district.DataBind();
                // Placeholder goes at index 0 so nothing real is preselected.
                drp_district.Items.Insert(0, "Select district");
            }
            else
            {
                drp_district.Items.Insert(0, "No District");
            }
        }
        catch (Exception e)
        {
            Response.Write(e.ToString());
        }
        finally
        {
            con.Close();
        }
    }

    /// <summary>
    /// Uses the same two modes as dist_id, applied to tblCity, and is called with 1 after a country
    /// change and with 0 after a state change.
    /// </summary>
    private void city(int s_status)
    {
        string c = Common.connect();
        SqlConnection con = new SqlConnection(c);

        try
        {
            string strq = "";

            if (s_status == 0)
            {
                strq = "select City_nm,City_id from tblCity where Count_id in" +
                       "(select Count_id from tblCountry where Country=@country) and State_id in" +
                       "(select State_id from tblState where State_nm=@state)";
            }
            else if (s_status == 1)
            {
                strq = "select City_nm,City_id from tblCity where Count_id in" +
                       "(select Count_id from tblCountry where Country=@country)";
            }

            SqlDataAdapter da = new SqlDataAdapter(strq, con);
            da.SelectCommand.Parameters.AddWithValue("@country", drp_cun.SelectedItem.Text);
            if (s_status == 0)
            {
                da.SelectCommand.Parameters.AddWithValue("@state", drp_state.SelectedItem.Text);
            }
            DataSet ds = new DataSet();
            da.Fill(ds);

            drp_city.Items.Clear();

            if (ds.Tables[0].Rows.Count > 0)
            {
                drp_city.DataSource = ds;
                drp_city.DataBind();
                drp_city.Items.Insert(0, "Select City");
            }
            else
            {
                // An empty result still leaves one item, so drp_city.SelectedItem is non-null at
                // submission.
                drp_city.Items.Insert(0, "No City");
            }
        }
        catch (Exception e)
        {
            Response.Write(e.ToString());
        }
        finally
        {
            con.Close();
        }
    }
}
