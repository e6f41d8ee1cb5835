/*
 * Two helpers for WinForms screens: a TreeView extension that finds every node whose text contains
 * a search string, then bolds and expands those nodes, and a recursive reset that walks a control
 * tree and empties, deselects or unchecks each recognised input control.
 */
using BLL;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Printing;
using MaskedNumber;
using System.Xml.Serialization;
using DAO;
using System.ServiceModel;
using Newtonsoft.Json;

public static class TreeViewExtensions
{
    /// <summary>
    /// Each root and its whole subtree are searched depth-first, so matches come back in display
    /// order; an empty search text matches every node because IndexOf returns 0 for it.
    /// </summary>
    public static List<TreeNode> FindNodesByText(this TreeView treeView, string searchText)
    {
        List<TreeNode> foundNodes = new List<TreeNode>();

        foreach (TreeNode rootNode in treeView.Nodes)
        {
            FindNodesRecursive(rootNode, searchText, foundNodes);
        }
        foreach (TreeNode foundParentNode in foundNodes)
        {
            // Each match is expanded so that its own child nodes are shown.
            foundParentNode.Expand();
        }
        return foundNodes;
    }

    private static void FindNodesRecursive(TreeNode rootNode, string searchText, List<TreeNode> foundNodes)
    {
        if (rootNode.Text.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
        {
            foundNodes.Add(rootNode);
            // The bold font is built from the TreeView's own font, so it keeps the tree's family
            // and size.
            rootNode.NodeFont = new Font(rootNode.TreeView.Font, FontStyle.Bold);
        }
        foreach (TreeNode childNode in rootNode.Nodes)
        {
            FindNodesRecursive(childNode, searchText, foundNodes);
        }
    }
}
namespace FORMSPADRAO
{
    public class FormsUteis
    {
        /// <summary>
        /// Nested containers are covered because the HasChildren check sends the walk into them;
        /// for example, a TextBox in a Panel inside a GroupBox is reached two levels down.
        /// </summary>
        public static void limparTextBoxes(Control ctrl)
        {

            foreach (Control c in ctrl.Controls)
            {
                // The type checks are separate ifs, not else-ifs, so a control that passes more
                // than one test gets every matching reset.
                if (c is TextBox)
                {
                    c.Text = "";
                }
                if (c is ComboBox)
                {
                    ((ComboBox)c).SelectedIndex = -1;
                }
                if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = false;
                }
                if (c is RadioButton)
                {
                    ((RadioButton)c).Checked = false;
                }
                if (c is MaskedTextBox)
                {
                    ((MaskedTextBox)c).Clear();
                }
                // This control is reset to the text "0" rather than to empty text.
                if (c is MaskedNumber.MaskedNumber)
                {
                    ((MaskedNumber.MaskedNumber)c).Text = "0";
                }
                if (c is RichTextBox)
                {
                    ((RichTextBox)c).Clear();

                }
                if (c is ListBox)
                {
                    ((ListBox)c).Items.Clear();
                }
                if (c.HasChildren)
                {
                    limparTextBoxes(c);
                }
            }
        }
    }
}
