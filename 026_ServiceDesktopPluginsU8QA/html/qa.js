// Shared by the Q&A pages: window.external is the page's scripting class (FormQA*); its results come
// back through the callbacks below, each called with a tag ({STA}, {DAT}, {OVA}, {HIS}, {GRA},
// {SUCCESS}, {FAIL}, {END}, ...) and the values that follow it.
var current = { id: '', row: 0 }, page = 1;

function $(id) { return document.getElementById(id); }
function arg(name) { var m = new RegExp('[?&]' + name + '=([^&]*)').exec(location.search); return m ? decodeURIComponent(m[1]) : ''; }
function values(a, from) { var v = []; for (var i = from; i < a.length; i++) v.push(a[i] == null ? '' : String(a[i])); return v; }
function say(text) { $('status').innerText = text; }
function addRow(table, cells) {
    var r = $(table).insertRow(-1);
    for (var i = 0; i < cells.length; i++) r.insertCell(-1).innerText = cells[i];
    return r;
}
function clear(table) { var t = $(table); while (t.rows.length > 0) t.deleteRow(0); }
function val(id) { return $(id) ? $(id).value : ''; }

function init() {
    if ($('sdate')) { $('sdate').value = arg('DateFrom'); $('edate').value = arg('DateTo'); }
    if ($('state') && arg('index')) $('state').value = arg('index');
    if ($('list')) search(1);
}
function search(p) {
    page = p;
    window.external.Search(val('state'), String(p), '20', val('qcode'), val('qtitle'), val('qstate'), val('qsubmit'), val('sdate'), val('edate'));
}

function SearchCallback(tag) {
    if (tag == '{DAT}') {
        var id = arguments[1], row = addRow('list', values(arguments, 1)), n = $('list').rows.length;
        row.onclick = function () { current = { id: id, row: n }; window.external.Load(id, String(n)); };
    } else if (tag == '{OVA}') {
        $('pager').innerText = '第' + arguments[2] + '/' + arguments[4] + '页，共' + arguments[5] + '条';
    } else if (tag == '{ADM}') {
        say('只列出您本人的问题');
    }
}
function SetFilter() { var ids = ['qcode', 'qtitle', 'qstate', 'qsubmit', 'sdate', 'edate']; for (var i = 0; i < arguments.length && i < ids.length; i++) if ($(ids[i])) $(ids[i]).value = arguments[i]; }
function SetQueryDate(from, to) { $('sdate').value = from; $('edate').value = to; }
function DeleteRows() { clear('list'); }
function BindSearchContent() { }
function LoadCallback(tag) {
    if (tag == '{DAT}') { clear('info'); clear('history'); addRow('info', values(arguments, 1)); }
    else if (tag == '{HIS}') addRow('history', values(arguments, 1));
    else if (tag == '{GRA}') say('进度：' + values(arguments, 1).join(' / '));
}
function result(name) { return function (tag) { if (tag == '{SUCCESS}') say(name + '成功'); else if (tag == '{FAIL}') say(name + '失败'); }; }
var ReplenishCallback = result('补充'), ReCallback = result('退回'), SolveCallback = result('关闭'), EvaluationCallback = result('评价'), ReplyCallback = result('回复');
function PriorOneCallback(tag) { if (tag == '{DAT}') { current = { id: arguments[1], row: current.row - 1 }; window.external.Load(current.id, String(current.row)); } }
function NextOneCallback(tag) { if (tag == '{DAT}') { current = { id: arguments[1], row: current.row + 1 }; window.external.Load(current.id, String(current.row)); } }
function DisableNextButton() { $('next').disabled = true; }
function DisablePreButton() { $('prior').disabled = true; }

// The submit pages.
function fill(id, data, selected) {
    var s = $(id); s.options.length = 0;
    if (!data) return;
    var items = data.split('{##}');
    for (var i = 0; i < items.length; i++) { var p = items[i].split('{#}'); s.options.add(new Option(p[1], p[0])); }
    if (selected) s.value = selected;
}
function initSubmit() {
    var x = window.external;
    fill('version', x.LoadVersions(), x.LoadU8Version());
    fill('dbtype', x.LoadDbTypes(), x.LoadDBType());
    fields(x.LoadProductField(), x.LoadProductModule());
    $('title').value = x.LoadTitle(); $('description').value = x.LoadQuestion();
    $('username').value = x.LoadUserName(); $('usertel').value = x.LoadUserTel();
    $('useremail').value = x.LoadUserEmail(); $('customer').value = x.LoadCustomerName();
    if (arg('qid')) x.LoadQY(arg('qid'));
}
function fields(field, module) {
    fill('field', window.external.LoadFields(val('version')), field);
    fill('module', window.external.LoadModules(val('version'), val('field')), module);
}
function AttachFilesCallback(tag, code, name, label) {
    if (tag == '{DAT}') { $('files').value += ($('files').value ? '{##}' : '') + code + '{#}' + name; addRow('attachments', [label]); }
}
function LoadQYCallback(tag, value, name) {
    var ids = { '{VRS}': 'version', '{FLD}': 'field', '{MDL}': 'module', '{DBT}': 'dbtype', '{TTL}': 'title', '{DSC}': 'description' };
    if (tag == '{ATT}') AttachFilesCallback('{DAT}', value, name, name);
    else if (ids[tag]) { $(ids[tag]).value = value; if (tag == '{VRS}' || tag == '{FLD}') fields(val('field'), val('module')); }
}
function submitQuestion() {
    var ok = window.external.Submit(val('version'), val('title'), val('field'), val('module'), val('dbtype'), val('username'), val('usertel'), val('useremail'), val('customer'), val('description'), val('files'), arg('qid'));
    if (ok == 'ok') { say('问题已提交'); window.external.GoQuery(); }
}
