using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SeldeTix
{
/// <summary>
///SQLDBHelper 的摘要说明
/// </summary>
public static class SQLDBHelper
{
    /// <summary>
    /// Read once when the class is first used; a missing "constr" entry makes every member of this
    /// class fail with a type-initialization error.
    /// </summary>
    public static string connectionString = ConfigurationManager.ConnectionStrings["constr"].ConnectionString;//连接字符串
    [ThreadStatic]
    private static System.Data.SqlClient.SqlConnection connection;//连接对象
    
    /// <summary>
    /// One connection for each thread, shared by that thread's calls. It is opened on first use, reopened
    /// when Closed, and closed then reopened when Broken. Any other state is returned as is.
    /// </summary>
    public static System.Data.SqlClient.SqlConnection Connection
    {
        get//重写get方法
        {
            if (connection == null)//如果连接对象为空则实例化连接对象
            {
                connection = new System.Data.SqlClient.SqlConnection(connectionString);
                connection.Open();//打开连接
            }
            else
            {
                if (connection.State == ConnectionState.Closed)//如果连接为关闭则打开
                {
                    connection.Open();
                }
                else
                {
                    if (connection.State == ConnectionState.Broken)//如果为瘫痪的话关闭重打开
                    {
                        connection.Close();
                        connection.Open();
                    }
                }
            }
            return connection;
        }
    }

    /// <summary>
    /// 执行没有返回值和参数的增删改语句
    /// </summary>
    public static int ExecuteCommand(string safeSql)
    {
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(safeSql, Connection);
        return cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// 执行带参数但无返回值的增删改语句
    /// </summary>
    /// <param name="sql">语句</param>
    /// <param name="values">参数</param>
    public static int ExecuteCommand(string sql, params System.Data.SqlClient.SqlParameter[] values)
    {
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, Connection);
        cmd.Parameters.AddRange(values);
        return cmd.ExecuteNonQuery();
    }
    /// <summary>
    /// 
    /// 执行返回值单值查询空参数的语句
    /// </summary>
    /// <param name="safeSql">SQL脚本</param>
    public static int ExecuteScalar(string safeSql)
    {
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(safeSql, Connection);
        // Convert.ToInt32 turns a null result (no rows) into 0, but a DBNull value in the first
        // cell throws.
        return System.Convert.ToInt32(cmd.ExecuteScalar());
    }
    /// <summary>
    /// 执行返回值单值查询空参数的语句
    /// </summary>
    /// <param name="safeSql">SQL脚本</param>
    public static object ExecuteScalarByObj(string safeSql)
    {
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(safeSql, Connection);
        // Returns the raw first cell: null when there are no rows, DBNull when the cell is NULL.
        return cmd.ExecuteScalar();
    }
    /// <summary>
    /// Always calls the Pro_InsertOrder procedure and returns the first column of its first result
    /// row as an int, or 0 if it returns no rows.
    /// </summary>
    public static int ExecuteScalar(params System.Data.SqlClient.SqlParameter[] values)
    {
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand
        {
            Connection = Connection,
            CommandText = "Pro_InsertOrder",
            CommandType = CommandType.StoredProcedure
        };
        cmd.Parameters.AddRange(values);
        return System.Convert.ToInt32(cmd.ExecuteScalar());
    }
    /// <summary>
    /// 执行带参数的返回值查询语句
    /// </summary>
    /// <param name="sql">SQL语句</param>
    /// <param name="values">参数数组</param>
    public static int ExecuteScalar(string sql, params System.Data.SqlClient.SqlParameter[] values)
    {
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, Connection);
        cmd.Parameters.AddRange(values);
        return System.Convert.ToInt32(cmd.ExecuteScalar());
    }

    /// <summary>
    /// 执行有返回值的查询语句
    /// </summary>
    /// <param name="safeSql">语句</param>
    /// <returns>获取一个什么都能放的东东</returns>
    public static System.Data.SqlClient.SqlDataReader ExecuteReader(string safeSql)
    {
        // Uses its own connection rather than the shared one. CommandBehavior.CloseConnection
        // closes it when the caller closes or disposes the returned reader; a failed query closes it here.
        var conn = new System.Data.SqlClient.SqlConnection(connectionString);
        conn.Open();
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(safeSql) { Connection = conn };
        try
        {
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        catch
        {
            conn.Close();
            throw;
        }
    }
    /// <summary>
    /// 执行带参数的查询语句
    /// </summary>
    /// <param name="sql">语句</param>
    /// <param name="values">参数</param>
    /// <returns>获取一个什么都能放的东东</returns>
    public static System.Data.SqlClient.SqlDataReader ExecuteReader(string sql, params System.Data.SqlClient.SqlParameter[] values)
    {
        // Uses its own connection, like ExecuteReader(safeSql), so a reader the caller holds blocks no other call.
        var conn = new System.Data.SqlClient.SqlConnection(connectionString);
        conn.Open();
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, conn);
        cmd.Parameters.AddRange(values);
        try
        {
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        catch
        {
            conn.Close();
            throw;
        }
    }
    public static DataTable GetDataSet(string safeSql)
    {
        var table = new DataTable();
        // The using block disposes this private connection even if Fill throws. The filled
        // DataTable stays usable after it is closed.
        using (var conn = new  System.Data.SqlClient.SqlConnection(connectionString))
        {
            conn.Open();
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(safeSql) { Connection = conn };
            var adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
            adapter.Fill(table);
            conn.Close();
            return table;
        }
    }

    /// <summary>
    /// Sleeps in 10 ms steps while ms is still at least 0. For example, ms = 25 sleeps three times
    /// (about 30 ms), ms = 0 sleeps once, and a negative ms does not sleep.
    /// </summary>
    public static void SleepEx(long ms)
    {
        while (ms >= 0)
        {
            System.Threading.Thread.Sleep(10);
            ms -= 10;
        }
    }

    public static DataTable GetDataSet(string sql, params System.Data.SqlClient.SqlParameter[] values)
    {
        var ds = new DataSet();
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, Connection);
        cmd.Parameters.AddRange(values);
        System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
        // Fill on an already open connection leaves it open. Only the first result set is
        // returned, and a batch with no result set makes Tables[0] throw.
        adapter.Fill(ds);
        return ds.Tables[0];
    }
}
}
