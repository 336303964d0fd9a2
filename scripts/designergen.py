#!/usr/bin/env python3
"""Writes a .designer.cs for a code-behind that uses controls no designer file declares.

Finds the names the code-behind uses as controls (X.Text, X.Visible, X.Items, handlers X_Click, ...),
leaves out every name the class itself declares (fields, properties, locals, parameters), and gives
each the control type its use implies. Prints what it writes; review the result.
Usage: designergen.py <codebehind.cs> [<codebehind piece.cs> ...]  (writes <first>.designer.cs
beside the first, named after the page: X.aspx.cs -> X.aspx.designer.cs)
"""
import os
import re
import sys

MEMBER = re.compile(r'(?<![\w.])([A-Za-z_]\w*)\s*\.\s*([A-Za-z_]\w*)')
HANDLER = re.compile(r'void\s+([A-Za-z_]\w*?)_(Click|ServerClick|SelectedIndexChanged|TextChanged|CheckedChanged|RowCommand|RowDataBound|PageIndexChanging|RowEditing|RowDeleting|RowUpdating|RowCancelingEdit|ItemCommand|ItemDataBound|Tick|ValueChanged|Sorting)\s*\(')
DECLARED = re.compile(r'\b(?:[\w.<>\[\],]+)\s+([A-Za-z_]\w*)\s*(?:=|;|\{|,|\)|\bin\b)')
KEYWORDS = set('''this base string int bool double decimal long object var new return if else for foreach while switch case
Response Request Session Server Page Context ViewState Application Cache Convert String Math DateTime Console Exception
System Int32 Int64 Boolean Decimal Double Guid Enum Encoding Path File Directory JsonConvert HttpContext ClientScript
ScriptManager ConfigurationManager ConfigurationSettings Master Form Header Title Theme IsPostBack Trace Regex TimeSpan
Environment Array List Dictionary Task Thread Type Uri WebRequest HttpUtility Char Byte Float Single Color Image
Parallel Enumerable CultureInfo Directory Process Activator Marshal GC Buffer BitConverter Stream StreamReader StreamWriter
MemoryStream StringBuilder DataTable DataSet DataRow DataColumn DBNull SqlCommand SqlConnection Task e sender ex'''.split())

HTMLISH = {'InnerHtml', 'InnerText', 'Style', 'HRef', 'Src', 'ServerClick'}


def infer(name, members, handler_events):
    m = set(members)
    low = name.lower()
    if handler_events & {'RowCommand', 'RowDataBound', 'PageIndexChanging', 'RowEditing', 'RowDeleting',
                         'RowUpdating', 'RowCancelingEdit', 'Sorting'} or m & {'Rows', 'HeaderRow', 'PageIndex',
                                                                                'DataKeys', 'FooterRow', 'Columns'}:
        return 'System.Web.UI.WebControls.GridView'
    if handler_events & {'ItemCommand', 'ItemDataBound'}:
        return 'System.Web.UI.WebControls.Repeater'
    if 'Tick' in handler_events:
        return 'System.Web.UI.Timer'
    if 'ValueChanged' in handler_events:
        return 'System.Web.UI.WebControls.HiddenField'
    if 'ServerClick' in handler_events:
        return 'System.Web.UI.HtmlControls.HtmlButton'
    if m & {'HRef'}:
        return 'System.Web.UI.HtmlControls.HtmlAnchor'
    if m & {'Src'}:
        return 'System.Web.UI.HtmlControls.HtmlIframe' if 'iframe' in low or 'frame' in low else 'System.Web.UI.HtmlControls.HtmlImage'
    if m & {'InnerHtml', 'InnerText'}:
        return 'System.Web.UI.HtmlControls.HtmlGenericControl'
    if m & {'Items', 'SelectedValue', 'SelectedIndex', 'SelectedItem', 'DataTextField', 'DataValueField'} or \
            'SelectedIndexChanged' in handler_events:
        if low.startswith(('rbl', 'rdb', 'rbt', 'rdl')):
            return 'System.Web.UI.WebControls.RadioButtonList'
        if low.startswith(('cbl', 'chkl', 'chklst')):
            return 'System.Web.UI.WebControls.CheckBoxList'
        if low.startswith(('lst', 'lb_', 'lbx')):
            return 'System.Web.UI.WebControls.ListBox'
        return 'System.Web.UI.WebControls.DropDownList'
    if m & {'Checked'} or 'CheckedChanged' in handler_events:
        return 'System.Web.UI.WebControls.RadioButton' if low.startswith(('rb', 'rdb', 'rbt')) else 'System.Web.UI.WebControls.CheckBox'
    if m & {'ImageUrl'}:
        if low.startswith(('imgbtn', 'ibtn', 'imb')):
            return 'System.Web.UI.WebControls.ImageButton'
        return 'System.Web.UI.WebControls.HyperLink' if low.startswith(('hl', 'hyp', 'lnk')) and 'NavigateUrl' in m else 'System.Web.UI.WebControls.Image'
    if m & {'NavigateUrl'}:
        return 'System.Web.UI.WebControls.HyperLink'
    if m & {'HasFile', 'PostedFile', 'FileName', 'FileBytes', 'SaveAs', 'FileContent'}:
        return 'System.Web.UI.WebControls.FileUpload'
    if m & {'DataSource', 'DataBind'} and low.startswith(('gv', 'grd', 'grid', 'gridview', 'dg')):
        return 'System.Web.UI.WebControls.GridView'
    if m & {'DataSource', 'DataBind'} and low.startswith(('rpt', 'rep')):
        return 'System.Web.UI.WebControls.Repeater'
    if m & {'ActiveViewIndex', 'SetActiveView'}:
        return 'System.Web.UI.WebControls.MultiView'
    if 'Click' in handler_events or low.startswith(('btn', 'lnk', 'lbtn', 'cmd')):
        if low.startswith(('lnk', 'lbtn', 'lb_', 'linkbutton')):
            return 'System.Web.UI.WebControls.LinkButton'
        if low.startswith(('imgbtn', 'ibtn')):
            return 'System.Web.UI.WebControls.ImageButton'
        return 'System.Web.UI.WebControls.Button'
    if low.startswith(('txt', 'tb')) or m & {'TextMode', 'MaxLength', 'ReadOnly'}:
        return 'System.Web.UI.WebControls.TextBox'
    if low.startswith(('hf', 'hd', 'hdn', 'hid')) and 'Value' in m:
        return 'System.Web.UI.WebControls.HiddenField'
    if 'Value' in m:
        return 'System.Web.UI.WebControls.HiddenField'
    if low.startswith(('lbl', 'lb')) or 'Text' in m:
        return 'System.Web.UI.WebControls.Label'
    if low.startswith(('pnl', 'panel')):
        return 'System.Web.UI.WebControls.Panel'
    if low.startswith(('img',)):
        return 'System.Web.UI.WebControls.Image'
    if low.startswith(('lit',)):
        return 'System.Web.UI.WebControls.Literal'
    if low.startswith(('ph', 'plh')):
        return 'System.Web.UI.WebControls.PlaceHolder'
    if low.startswith(('up', 'updatepanel')) and 'Update' in m:
        return 'System.Web.UI.UpdatePanel'
    return 'System.Web.UI.HtmlControls.HtmlGenericControl'


CONTROL_MEMBERS = {'Text', 'Visible', 'InnerHtml', 'InnerText', 'Attributes', 'Style', 'CssClass', 'ImageUrl',
                   'NavigateUrl', 'Value', 'Items', 'SelectedValue', 'SelectedIndex', 'SelectedItem', 'DataSource',
                   'DataBind', 'Enabled', 'Checked', 'HRef', 'Src', 'Controls', 'Rows', 'HasFile', 'PostedFile',
                   'FileName', 'FileBytes', 'SaveAs', 'Focus', 'ClientID', 'UniqueID', 'ToolTip', 'DataTextField',
                   'DataValueField', 'PageIndex', 'DataKeys', 'HeaderRow', 'FindControl', 'ActiveViewIndex',
                   'SetActiveView', 'ReadOnly', 'MaxLength', 'TextMode', 'ClearSelection', 'Update', 'OnClientClick',
                   'ForeColor', 'BackColor', 'Width', 'Height', 'Columns', 'FooterRow', 'NamingContainer',
                   'PostBackUrl', 'CommandArgument', 'CommandName', 'AutoPostBack', 'Font', 'EmptyDataText',
                   'AlternateText', 'InnerHtml', 'FileContent', 'DataTextFormatString', 'Disabled'}


def main():
    files = sys.argv[1:]
    code = '\n'.join(open(f, encoding='utf-8-sig').read() for f in files)
    nocomment = re.sub(r'//[^\n]*|/\*.*?\*/', '', code, flags=re.S)
    nostr = re.sub(r'@?"(?:[^"\\\n]|\\.)*"', '""', nocomment)
    declared = set(DECLARED.findall(nostr))
    declared |= set(re.findall(r'(?:class|enum|struct|interface)\s+(\w+)', nostr))
    declared |= set(re.findall(r'\b(?:using)\s+([\w.]+)\s*;', nostr))
    uses = {}
    for name, member in MEMBER.findall(nostr):
        if member in CONTROL_MEMBERS and name not in declared and name not in KEYWORDS:
            uses.setdefault(name, []).append(member)
    hev = {}
    for name, ev in HANDLER.findall(nostr):
        if name in ('Page',):
            continue
        hev.setdefault(name, set()).add(ev)
        uses.setdefault(name, [])
    m = re.search(r'namespace\s+([\w.]+)', nostr)
    ns = m.group(1) if m else None
    cls = re.search(r'partial\s+class\s+(\w+)', nostr) or re.search(r'class\s+(\w+)', nostr)
    out = []
    ind = '    ' if ns else ''
    if ns:
        out.append('namespace ' + ns)
        out.append('{')
    out.append(ind + 'public partial class ' + cls.group(1))
    out.append(ind + '{')
    for name in uses:
        if name in declared:
            continue
        t = infer(name, uses[name], hev.get(name, set()))
        out.append(ind + '    protected global::%s %s;' % (t, name))
    out.append(ind + '}')
    if ns:
        out.append('}')
    first = files[0]
    dest = re.sub(r'\.cs$', '.designer.cs', first)
    dest = re.sub(r'\.\d+\.(aspx|Master|master|ascx)\.designer\.cs$', r'.\1.designer.cs', dest)
    text = '\n'.join(out) + '\n'
    if '--print' in os.environ.get('DG', ''):
        print(text)
        return
    if os.path.exists(dest):
        print('exists, not written:', dest)
        print(text)
        return
    open(dest, 'w', encoding='utf-8').write(text)
    print('wrote', dest)
    print(text)


if __name__ == '__main__':
    main()
