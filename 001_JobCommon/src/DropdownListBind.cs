using System.Data;
using System.Web.UI.WebControls;

namespace Job
{
    /// <summary>
    /// 下拉列表绑定
    /// </summary>
    public class DropdownListBind
    {
        public static void ListBind(DataTable dt, DropDownList ddl, string textField, string valueField)
        {
            ddl.DataSource = dt;
            ddl.DataTextField = textField;
            ddl.DataValueField = valueField;
            ddl.DataBind();
        }

        /// <summary>
        /// 绑定并选中 selectedValue 项
        /// </summary>
        public static void ListBind(DataTable dt, DropDownList ddl, string textField, string valueField, int selectedValue)
        {
            ListBind_withValue(dt, ddl, textField, valueField, selectedValue);
        }

        public static void ListBind_withValue(DataTable dt, DropDownList ddl, string textField, string valueField, object selectedValue)
        {
            ListBind(dt, ddl, textField, valueField);
            ListItem item = ddl.Items.FindByValue(System.Convert.ToString(selectedValue));
            if (item != null)
            {
                ddl.ClearSelection();
                item.Selected = true;
            }
        }

        /// <summary>
        /// 按父子关系绑定树形下拉列表，首项为 firstText/firstValue，选中 selectedId
        /// （首项不标为选中：它本就默认显示，调用方之后还可自行选中一项）
        /// </summary>
        public static void BindDropTree(DataTable dt, string parentField, string rootValue, string idField, string textField, DropDownList ddl, int selectedId, string firstText, string firstValue)
        {
            ddl.Items.Clear();
            ddl.Items.Add(new ListItem(firstText, firstValue));
            AddChildren(dt, parentField, rootValue, idField, textField, ddl, "");
            ListItem item = ddl.Items.FindByValue(selectedId.ToString());
            if (item != null && item.Value != firstValue)
            {
                ddl.ClearSelection();
                item.Selected = true;
            }
        }

        private static void AddChildren(DataTable dt, string parentField, string parentValue, string idField, string textField, DropDownList ddl, string prefix)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row[parentField].ToString() == parentValue)
                {
                    ddl.Items.Add(new ListItem(prefix + row[textField], row[idField].ToString()));
                    AddChildren(dt, parentField, row[idField].ToString(), idField, textField, ddl, prefix + "　");
                }
            }
        }
    }
}
