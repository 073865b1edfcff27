/*
 * Role business layer: besides forwarding role lookup, listing, add, update, delete and DataSet
 * calls to one Dzp_Role object, it builds a two-level ASP.NET TreeView of menus for assigning
 * menus to a role and reads the selection back. BindTree loads all menus through Bzp_Menu, adds
 * each menu with ParentId 0 as a root and its direct children beneath it, and ticks those whose
 * IDs appear in a comma-separated list. GetNodeValue turns ticked nodes back into that same
 * comma-separated form, so a stored list can be shown and saved again.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;

namespace zp_Biz
{
	/// <summary>
	///角色信息管理
	/// </summary>
	public class Bzp_Role
	{
		private readonly zp_Dao.Dzp_Role dal=new zp_Dao.Dzp_Role();
		public Bzp_Role()
		{}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public zp_Model.Mzp_Role Get(int id)
        {
            return dal.Get(id);
        }
        
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public List<zp_Model.Mzp_Role> GetList()
        {
            return dal.GetList();
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(zp_Model.Mzp_Role model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public void Update(zp_Model.Mzp_Role model)
        {
            dal.Update(model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Id"></param>
        public void Delete(int Id)
        {
            dal.Delete(Id);
        }

        public DataSet Getds()
        {
            return dal.Getds();
        }

        public void BindTree(TreeView trv)
        {
            // An empty list builds the full tree with nothing ticked.
            BindTree(trv, "");
        }
        /// <summary>
        /// 绑定角色栏目
        /// </summary>
        /// <param name="trv"></param>
        /// <param name="menu"></param>
        public void BindTree(TreeView trv, string menu)
        {

            Bzp_Menu bll = new Bzp_Menu();
            List<zp_Model.Mzp_Menu> li = bll.GetList();

            List<int> lixz = new List<int>();
            if (!string.IsNullOrEmpty(menu))
            {
                // Each piece goes through int.Parse, so "1,3" works, while an empty piece from
                // "1,,3" or a trailing comma throws FormatException.
                string[] ss = menu.Split(',');
                foreach (string str in ss)
                {
                    lixz.Add(int.Parse(str));

                }
            }
            foreach (zp_Model.Mzp_Menu m in li)
            {
                if (m.ParentId == 0)
                {
                    TreeNode trn = new TreeNode();
                    if (!string.IsNullOrEmpty(menu) && lixz.Contains(m.ID))
                    {
                        trn.Text = m.MenuName;
                        // Value must hold the menu ID before AddChild runs, because AddChild
                        // parses it to find this node's children.
                        trn.Value = m.ID.ToString();
                        trn.Checked = true;
                        trv.Nodes.Add(trn);
                    }
                    else
                    {
                        trn.Text = m.MenuName;
                        trn.Value = m.ID.ToString();
                        trv.Nodes.Add(trn);
                    }
                    // AddChild scans the whole menu list once per root and adds only direct
                    // children, so menus nested deeper than two levels never appear in the tree.
                    AddChild(li, trn, lixz);
                }
            }
        }

        /// <summary>
        /// 设置子栏目
        /// </summary>
        /// <param name="m"></param>
        /// <param name="t"></param>
        private void AddChild(List<zp_Model.Mzp_Menu> m, TreeNode t, List<int> lis)
        {
            foreach (zp_Model.Mzp_Menu d in m)
            {
                if (d.ParentId == int.Parse(t.Value))
                {
                    TreeNode tnode = new TreeNode();
                    if (lis.Count != 0 && lis.Contains(d.ID))
                    {
                        tnode.Text = d.MenuName;
                        tnode.Value = d.ID.ToString();
                        tnode.Checked = true;
                        t.ChildNodes.Add(tnode);
                    }
                    else
                    {
                        tnode.Text = d.MenuName;
                        tnode.Value = d.ID.ToString();
                        t.ChildNodes.Add(tnode);
                    }
                }
            }
        }

        /// <summary>
        /// 返回绑定的栏目值
        /// </summary>
        /// <param name="tv"></param>
        /// <returns></returns>
        public string GetNodeValue(TreeView tv)
        {
            string list = "";

            foreach (TreeNode n in tv.Nodes)
            {
                if (n.Checked)
                {
                    if (list == "")
                        list = n.Value;
                    else
                        list = list + "," + n.Value;
                    // Children are read only under a ticked parent, so a ticked child under an
                    // unticked parent is left out. Example: root 1 ticked with child 3 ticked and
                    // child 4 not, root 2 unticked with child 5 ticked, gives "1,3".
                    foreach (TreeNode n2 in n.ChildNodes)
                    {
                        if (n2.Checked)
                        {
                            if (list == "")
                                list = n2.Value;
                            else
                                list = list + "," + n2.Value;
                        }
                    }
                }
            }
            return list;
        }
    }
}
