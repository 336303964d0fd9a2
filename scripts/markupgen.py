#!/usr/bin/env python3
"""Writes the plainest working markup (.aspx/.master/.ascx/.asmx) for a code-behind class.

The controls come from the class's designer file (their IDs and types, in designer order), the event
handlers from the code-behind (methods named <ControlID>_<Event> whose control has that event).
No styling. Usage: markupgen.py <spec.tsv> with lines:
  kind  out(relative to site root)  codebehind[,codebehind...]  designer|-  master|-  [Inherits]
kind: page | master | control | service
"""
import os
import re
import sys

SITE = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '002_SolnotraNorriVo', 'src')

WC = 'System.Web.UI.WebControls.'
HC = 'System.Web.UI.HtmlControls.'
# Events each control type raises (the ones the code-behinds here may handle).
COMMON = {'Load', 'Init', 'PreRender', 'DataBinding', 'Unload'}
EVENTS = {
    'Button': {'Click', 'Command'}, 'LinkButton': {'Click', 'Command'}, 'ImageButton': {'Click', 'Command'},
    'TextBox': {'TextChanged'}, 'DropDownList': {'SelectedIndexChanged', 'TextChanged', 'DataBound'},
    'ListBox': {'SelectedIndexChanged', 'TextChanged', 'DataBound'},
    'RadioButtonList': {'SelectedIndexChanged', 'DataBound'}, 'CheckBoxList': {'SelectedIndexChanged', 'DataBound'},
    'CheckBox': {'CheckedChanged'}, 'RadioButton': {'CheckedChanged'}, 'HiddenField': {'ValueChanged'},
    'GridView': {'RowCommand', 'RowDataBound', 'RowCreated', 'PageIndexChanging', 'PageIndexChanged', 'RowEditing',
                 'RowDeleting', 'RowDeleted', 'RowUpdating', 'RowUpdated', 'RowCancelingEdit', 'Sorting', 'Sorted',
                 'SelectedIndexChanged', 'SelectedIndexChanging', 'DataBound'},
    'Repeater': {'ItemCommand', 'ItemDataBound', 'ItemCreated'},
    'DataList': {'ItemCommand', 'ItemDataBound', 'ItemCreated', 'SelectedIndexChanged'},
    'Calendar': {'SelectionChanged', 'DayRender', 'VisibleMonthChanged'},
    'HtmlButton': {'ServerClick'}, 'HtmlAnchor': {'ServerClick'}, 'HtmlInputButton': {'ServerClick'},
    'Timer': {'Tick'}, 'FileUpload': set(), 'CustomValidator': {'ServerValidate'},
    'ScriptManager': {'AsyncPostBackError'},
}
AUTOPOSTBACK = {('DropDownList', 'SelectedIndexChanged'), ('TextBox', 'TextChanged'), ('CheckBox', 'CheckedChanged'),
                ('RadioButton', 'CheckedChanged'), ('RadioButtonList', 'SelectedIndexChanged'),
                ('CheckBoxList', 'SelectedIndexChanged'), ('ListBox', 'SelectedIndexChanged')}

DECL = re.compile(r'protected\s+global::([\w.]+)\s+(\w+)\s*;')
# Fields a code-behind declares itself (no designer file): short or full type names.
INLINE = re.compile(r'^\s*protected\s+(?:global::)?([\w.]+)\s+(\w+)\s*;', re.M)
UI = {'ScriptManager', 'UpdatePanel', 'UpdateProgress', 'Timer', 'ScriptManagerProxy'}


def full_type(t):
    if '.' in t:
        return t
    if t in UI:
        return 'System.Web.UI.' + t
    if t.startswith('Html'):
        return HC + t
    return WC + t


# Placeholders every master offers, so that content pages of any part find the one they fill.
HOLDERS = ['head', 'Breadcrumbs', 'ContentPlaceHolder1', 'ContentPlaceHolder2', 'ContentPlaceHolder3']
HANDLER = re.compile(r'(?:protected|public|private)\s+(?:async\s+)?void\s+(\w+)\s*\(\s*object\s+\w+\s*,\s*([\w.]+)\s+\w+\s*\)')


def read(p):
    with open(os.path.join(SITE, p), encoding='utf-8-sig') as f:
        return f.read()


def class_of(code):
    ns = re.search(r'^\s*namespace\s+([\w.]+)', code, re.M)
    cls = re.search(r'partial\s+class\s+(\w+)', code) or re.search(r'class\s+(\w+)', code)
    return (ns.group(1) + '.' if ns else '') + cls.group(1)


class Registry:
    def __init__(self):
        self.regs = {}

    def prefix_for(self, full):
        ns, name = full.rsplit('.', 1)
        if ns in ('System.Web.UI', 'System.Web.UI.WebControls'):
            return 'asp', name
        if ns == 'MSCaptcha':
            self.regs['cc1'] = '<%@ Register Assembly="MSCaptcha" Namespace="MSCaptcha" TagPrefix="cc1" %>'
            return 'cc1', name
        # A user control of this site: registered by its .ascx
        src = USERCONTROLS.get(full)
        if src:
            tag = 'uc' + str(len([k for k in self.regs if k.startswith('uc')]) + 1)
            for k, v in self.regs.items():
                if src in v:
                    tag = k
            self.regs[tag] = '<%@ Register Src="~/' + src + '" TagPrefix="' + tag + '" TagName="' + name + '" %>'
            return tag, name
        return None, name


# User controls of other parts that the designers here use: class -> .ascx path (site-relative).
USERCONTROLS = {'Solnotra.NorriVo.Autoregistro.PasosRegistro': 'Autoregistro/PasosRegistro.ascx'}


def handlers(code):
    return [(m.group(1), m.group(2)) for m in HANDLER.finditer(code)]


def control_tag(reg, full, cid, events, extra=''):
    ns, name = full.rsplit('.', 1)
    ev = ''.join(' On%s="%s"' % (e, h) for e, h in events)
    if any((name, e) in AUTOPOSTBACK for e, _ in events):
        ev += ' AutoPostBack="true"'
    if full.startswith(HC):
        html = {'HtmlGenericControl': 'div', 'HtmlAnchor': 'a', 'HtmlImage': 'img', 'HtmlButton': 'button',
                'HtmlInputHidden': 'input type="hidden"', 'HtmlInputText': 'input type="text"',
                'HtmlInputPassword': 'input type="password"', 'HtmlInputButton': 'input type="button"',
                'HtmlInputSubmit': 'input type="submit"', 'HtmlInputCheckBox': 'input type="checkbox"',
                'HtmlInputRadioButton': 'input type="radio"', 'HtmlInputFile': 'input type="file"',
                'HtmlTextArea': 'textarea', 'HtmlSelect': 'select', 'HtmlTable': 'table', 'HtmlTableRow': 'tr',
                'HtmlTableCell': 'td', 'HtmlIframe': 'iframe', 'HtmlLink': 'link', 'HtmlMeta': 'meta',
                'HtmlInputImage': 'input type="image"', 'HtmlTitle': 'title'}[name]
        tag = html.split()[0]
        attrs = html[len(tag):]
        if tag in ('img', 'input', 'link', 'meta'):
            return '<%s id="%s" runat="server"%s%s />' % (tag, cid, attrs, ev)
        return '<%s id="%s" runat="server"%s%s></%s>' % (tag, cid, attrs, ev, tag)
    prefix, tname = reg.prefix_for(full)
    if prefix is None:
        raise SystemExit('no tag for ' + full)
    inner = ''
    if tname in ('UpdatePanel',):
        inner = '<ContentTemplate></ContentTemplate>'
    if tname == 'ContentPlaceHolder':
        return '<asp:ContentPlaceHolder ID="%s" runat="server"></asp:ContentPlaceHolder>' % cid
    if tname in ('GridView',) and '_RowCommand' not in ev and False:
        pass
    if tname in ('Button', 'LinkButton'):
        extra += ' Text="%s"' % label(cid)
    if tname == 'TextBox' and re.search(r'pass|clave|contras', cid, re.I):
        extra += ' TextMode="Password"'
    return '<%s:%s ID="%s" runat="server"%s%s>%s</%s:%s>' % (prefix, tname, cid, extra, ev, inner, prefix, tname)


def label(cid):
    """A readable caption from a control's ID: btn_Iniciar_Sesion -> Iniciar Sesion."""
    t = re.sub(r'^(btn|lnkbtn|lnk|lbtn|lb|cmd|bt)_?', '', cid)
    t = re.sub(r'([a-z])([A-Z])', r'\1 \2', t).replace('_', ' ').strip()
    return t or cid


def build(kind, out, cbs, designer, master, inherits=None):
    code = '\n'.join(read(c) for c in cbs)
    inherits = inherits or class_of(read(cbs[0]))
    decls = DECL.findall(read(designer)) if designer != '-' else []
    decls += [(full_type(t), n) for t, n in INLINE.findall(code) if full_type(t).startswith(('System.Web.UI.', 'MSCaptcha'))]
    if kind == 'master':
        have = {n for _, n in decls}
        decls += [(WC + 'ContentPlaceHolder', h) for h in HOLDERS if h not in have]
    hs = handlers(code)
    reg = Registry()
    body, head, holders = [], [], []
    form_id = None
    head_id = None
    for full, cid in decls:
        name = full.rsplit('.', 1)[1]
        if name == 'HtmlForm':
            form_id = cid
            continue
        if name == 'HtmlHead':
            head_id = cid
            continue
        evs = []
        allowed = EVENTS.get(name, set()) | COMMON
        for h, argt in hs:
            if h.startswith(cid + '_') and h[len(cid) + 1:] in allowed:
                evs.append((h[len(cid) + 1:], h))
        t = control_tag(reg, full, cid, evs)
        if name == 'ContentPlaceHolder' and cid.lower() == 'head':
            head.append(t)
        else:
            body.append(t)
    page_events = ''
    lines = []
    if kind == 'page':
        d = '<%@ Page Language="C#" AutoEventWireup="true"'
        if master != '-':
            d += ' MasterPageFile="' + master + '"'
        d += ' Inherits="' + inherits + '" %>'
    elif kind == 'master':
        d = '<%@ Master Language="C#" AutoEventWireup="true" Inherits="' + inherits + '" %>'
    elif kind == 'control':
        d = '<%@ Control Language="C#" AutoEventWireup="true" Inherits="' + inherits + '" %>'
    elif kind == 'service':
        return '<%@ WebService Language="C#" Class="' + inherits + '" %>\n'
    lines.append(d)
    lines.extend(reg.regs.values())
    if kind == 'control':
        lines.extend(body)
    elif kind == 'page' and master != '-':
        lines.append('<asp:Content ID="Content1" ContentPlaceHolderID="%s" runat="server">' % MASTER_HOLDER.get(master, 'ContentPlaceHolder1'))
        lines.extend(body)
        lines.append('</asp:Content>')
    else:
        lines.append('<!DOCTYPE html>')
        lines.append('<html>')
        lines.append('<head %srunat="server"><title>NorriVo</title>' % ('id="%s" ' % head_id if head_id else ''))
        lines.extend(head)
        lines.append('</head>')
        lines.append('<body>')
        lines.append('<form %srunat="server">' % ('id="%s" ' % form_id if form_id else ''))
        lines.extend(body)
        lines.append('</form>')
        lines.append('</body>')
        lines.append('</html>')
    return '\n'.join(lines) + '\n'


MASTER_HOLDER = {}


def main(spec):
    rows = []
    for line in open(spec, encoding='utf-8'):
        line = line.rstrip('\n')
        if not line.strip() or line.startswith('#'):
            continue
        rows.append(line.split('\t'))
    for r in rows:
        if r[0] == 'control':
            USERCONTROLS[r[5] if len(r) > 5 and r[5] else class_of(read(r[2].split(',')[0]))] = r[1]
    for r in rows:
        kind, out, cbs, designer, master = r[:5]
        inherits = r[5] if len(r) > 5 and r[5] else None
        text = build(kind, out, cbs.split(','), designer, master, inherits)
        p = os.path.join(SITE, out)
        os.makedirs(os.path.dirname(p), exist_ok=True)
        if os.path.exists(p) and '--force' not in sys.argv:
            print('keep', out)
            continue
        with open(p, 'w', encoding='utf-8') as f:
            f.write(text)
        print('wrote', out)


if __name__ == '__main__':
    main(sys.argv[1])
