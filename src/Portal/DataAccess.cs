/*
 * Wraps one OleDb connection and runs SQL text through it, giving back a reader, an affected-row
 * count or a filled DataSet. The constructor opens the connection from the
 * "hyxxConnectionStringmdb" connection string. It stays open across calls until close is called,
 * so callers create an instance, run their queries and then close it. The cmd field is replaced on
 * each reader or non-query call. showfypage binds one page of a query's rows to a DataList, taking
 * a 1-based page number from a label and setting a page-count label and four navigation links.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI.WebControls;

namespace Portal
{
    public class DataAccess : System.Web.UI.Page
    {
        public OleDbConnection con;
        public OleDbCommand cmd;

        public DataAccess()
        {
            con = new OleDbConnection(ConfigurationManager.ConnectionStrings["hyxxConnectionStringmdb"].ConnectionString);

            // Opening here means every method below can assume an open connection, and each new
            // instance holds one until close is called.
            con.Open();

        }

        public void close()//关闭数据库
        {
            con.Close();
        }
        //==================执行查询语句，返回DataReader
        public OleDbDataReader GetdataReader(string str)
        {
            cmd = new OleDbCommand(str, con);
            OleDbDataReader reader;
            // The caller owns the returned reader and must close it; the connection stays open
            // after that.
            reader = cmd.ExecuteReader();
            return reader;

        }
        //===================执行insert update delete 语句
        public int Gettj(string str)
        {
            cmd = new OleDbCommand(str, con);

            // ExecuteNonQuery returns the number of rows affected, or -1 for statements that
            // change no rows.
            return cmd.ExecuteNonQuery();

        }
        //==================以dataset返回数据表
        public DataSet getdataset(string str)
        {
            OleDbDataAdapter da = new OleDbDataAdapter(str, con);
            DataSet ds = new DataSet();
            // Because the connection is already open, Fill leaves it open rather than closing it
            // afterwards.
            da.Fill(ds);
            return ds;
        }


        //============分页公共方法===========

        public void showfypage(string strsql, Label lb1, Label lb2, LinkButton lk1, LinkButton lk2, LinkButton lk3, LinkButton lk4, DataList dl1, int pagesize)
        {
            // lb2 must hold the current page as 1-based digits; Convert.ToInt32 throws on any
            // other text.
            int pagey = Convert.ToInt32(lb2.Text);
            OleDbDataAdapter ad = new OleDbDataAdapter(strsql, con);
            DataSet ds = new DataSet();
            ad.Fill(ds);

            //分页
            PagedDataSource page = new PagedDataSource();
            page.DataSource = ds.Tables[0].DefaultView;
            page.AllowPaging = true;
            page.PageSize = pagesize;
            // PagedDataSource counts pages from 0, so page 3 shown to the user becomes index 2.
            page.CurrentPageIndex = pagey - 1;

            //按钮失效

            lk1.Enabled = true;
            lk2.Enabled = true;
            lk3.Enabled = true;
            lk4.Enabled = true;

            if (pagey == 1)//如果是首页，那么首页和上一页则失效。
            {
                lk1.Enabled = false;
                lk2.Enabled = false;

            }
            // With only one page both checks match, and all four links end up disabled.
            if (pagey == page.PageCount)//如果是尾页，那么尾页和下一页则失效
            {
                lk3.Enabled = false;
                lk4.Enabled = false;

            }

            lb1.Text = page.PageCount.ToString();

            dl1.DataSource = page;
            dl1.DataBind();



        }
       
    }


}
