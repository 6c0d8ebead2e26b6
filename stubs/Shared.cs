/*
 * Stand-in for the maker's shared library (not to be had): the base form, the config and the texts
 * the forms show, the helpers, the entities and the grid that the plug-in calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Obsalin.Shared;
using Sunny.UI;

namespace Obsalin.Shared
{
    /// <summary>
    /// Supplies the shared pieces the plug-in form calls: a base form, BaseConfig&lt;T&gt;.Current
    /// (one instance per type, which CT fills with the form's English texts), string and tree-node
    /// helpers, a grid that rebinds its whole list on every AddData call, the lead and log records,
    /// and string extensions for splitting and for RSA keyed by a named key container.
    /// </summary>
    public class FrmWithCallBack : UIForm { }

    public class BaseConfig<T> where T : new()
    {
        public static T Current { get; } = new T();
    }

    public static class TreeviewHelper
    {
        public static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Descendants(n.Nodes)));
        }
    }

    public class DataGridList<T> : DataGridView
    {
        public readonly List<T> Datas = new List<T>();

        public DataGridList()
        {
            AllowUserToAddRows = false;
            ReadOnly = true;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            AddData();
        }

        public void AddData(params T[] datas)
        {
            Datas.AddRange(datas);
            DataSource = null;
            DataSource = Datas;
        }

        public void ClearData()
        {
            Datas.Clear();
            AddData();
        }
    }
}

namespace Obsalin
{
    public class CT : BaseConfig<CT>
    {
        public string Start = "Start", Stop = "Stop", Starting = "Starting",
            SelectListBeforeStart = "Select a list to save to before starting.", ListName = "List name",
            Options = "Options", Filters = "Filters", Login = "Login", Username = "Username",
            Password = "Password", IsSaveOnlyHasPhone = "Save only leads with a phone",
            Interval = "Interval", GetList = "Get list", NextPage = "Next page", GetDetail = "Get detail",
            Seconds = "seconds", FilterBlockedUrls = "Blocked URLs", ResetDefault = "Reset default",
            PhoneInitial = "Phone initial", Waiting = "Waiting...";
    }

    public static class App
    {
        public static readonly List<Form> TranslateForms = new List<Form>();

        public static void Debug(string message, string type)
        {
            Console.Error.WriteLine(type + message);
        }
    }

    public static class StringHelper
    {
        public static string Left(string text, int length) => text.Substring(0, Math.Min(length, text.Length));

        public static string Right(string text, int length) => text.Substring(Math.Max(0, text.Length - length));

        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start);
            if (from < 0) return "";
            from += start.Length;
            int to = text.IndexOf(end, from);
            return to < 0 ? "" : text.Substring(from, to - from);
        }
    }

    public class LeadTarget
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string Location { get; set; }
    }

    public class Lead : LeadTarget
    {
        public string Phone { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }
}

public static class Extensions
{
    public static string[] Split(this string text, string separator, StringSplitOptions options)
    {
        return text.Split(new[] { separator }, options);
    }

    // Real RSA with a key kept in a named container, so it persists between runs.
    public static string EncryptRSA(this string text, string key)
    {
        using var rsa = Rsa(key);
        return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
    }

    public static string DecryptRSA(this string text, string key)
    {
        using var rsa = Rsa(key);
        return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
    }

    private static RSACryptoServiceProvider Rsa(string key)
    {
        return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "Obsalin" + key });
    }
}
