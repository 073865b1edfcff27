<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_Edit.aspx.cs" Inherits="Job.Personal.Personal_Edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑简历</title></head>
<body>
<p><a href="Personal_MyResume.aspx">我的简历</a> | <a href="javascript:open1('/ResumeDetail.aspx?res_ID=')">预览</a> | <a href="javascript:open1('ExportResume.aspx?res_ID=')">导出Word</a></p>
<input type="hidden" id="ResumeId" runat="server" />

<div class="block"><%= htmlResumeName %></div>

<h3>基本信息</h3>
<div class="block">
<div class="delete_special"><a href="javascript:void(0)" class="itemedit" url-key="baseInfo">编辑</a></div>
<asp:Image ID="img_Photo" runat="server" Width="100" Height="120" />
<ul>
<li>姓名：<asp:Label ID="labName" runat="server" /></li>
<li>性别：<asp:Label ID="labSex" runat="server" /></li>
<li>出生日期：<asp:Label ID="labBirthday" runat="server" /></li>
<li>身高：<asp:Label ID="labHeight" runat="server" /></li>
<li>国籍：<asp:Label ID="labCountry" runat="server" /></li>
<li>民族：<asp:Label ID="labEthnic" runat="server" /></li>
<li>婚姻状况：<asp:Label ID="labMarriage" runat="server" /></li>
<li>证件类型：<asp:Label ID="labIdcardType" runat="server" /></li>
<li>证件号码：<asp:Label ID="labIdcardCode" runat="server" /></li>
<li>户籍所在地：<asp:Label ID="labAccountArea" runat="server" /></li>
<li>当前所在地：<asp:Label ID="labCurrentArea" runat="server" /></li>
<li>政治面貌：<asp:Label ID="labPoliticalFace" runat="server" /></li>
<li>毕业时间：<asp:Label ID="labGraduationTime" runat="server" /></li>
<li>教育程度：<asp:Label ID="labEducation" runat="server" /></li>
<li>手机：<asp:Label ID="labMobilehones" runat="server" /></li>
<li>固定电话：<asp:Label ID="labTelephone" runat="server" /></li>
<li>地址：<asp:Label ID="labAddressInfo" runat="server" /></li>
<li>邮编：<asp:Label ID="labPostCode" runat="server" /></li>
</ul>
</div>

<h3>求职意向</h3>
<div class="block">
<div class="delete_special"><a href="javascript:void(0)" class="itemedit" url-key="jobstatus">编辑</a></div>
<ul>
<li>现从事行业：<asp:Label ID="ResCurTrade" runat="server" /></li>
<li>现从事职业：<asp:Label ID="ResCurJob" runat="server" /></li>
<li>现职位级别：<asp:Label ID="ResJobLev" runat="server" /></li>
<li>工作年限：<asp:Label ID="ResWorkTime" runat="server" /></li>
<li>目前薪水：<asp:Label ID="ResCurMoy" runat="server" /></li>
<li>海外工作经历：<asp:Label ID="ResForWork" runat="server" /></li>
<li>期望从事行业：<asp:Label ID="ResWillTrade" runat="server" /></li>
<li>期望从事职业：<asp:Label ID="ResWillJob" runat="server" /></li>
<li>期望工作性质：<asp:Label ID="ResJobNat" runat="server" /></li>
<li>期望工作地区：<asp:Label ID="ResArea" runat="server" /></li>
<li>期望薪水：<asp:Label ID="ResWillMoy" runat="server" /></li>
<li>到岗时间：<asp:Label ID="ResDaoGang" runat="server" /></li>
</ul>
</div>

<h3>自我评价</h3>
<div class="block">
<div class="delete_special"><a href="javascript:void(0)" class="itemedit" url-key="anchorself">编辑</a></div>
<ul>
<li>自我评价：<asp:Label ID="labGoalScore" runat="server" /></li>
<li>职业目标：<asp:Label ID="labGoalName" runat="server" /></li>
</ul>
</div>

<h3>职业技能</h3>
<div class="block">
<div class="delete_special"><a href="javascript:void(0)" class="itemedit" url-key="jobskill">编辑</a></div>
<ul><li>职业技能：<asp:Label ID="labResSkill" runat="server" /></li></ul>
</div>

<h3>语言能力</h3>
<div id="list-language"><%= htmlLanguage %></div>
<p><a href="javascript:void(0)" class="itemadd" url-key="addlanguage" list="list-language">添加语言能力</a></p>

<h3>教育经历</h3>
<div id="list-education"><%= htmlEducation %></div>
<p><a href="javascript:void(0)" class="itemadd" url-key="addeducation" list="list-education">添加教育经历</a></p>

<h3>工作经历</h3>
<div id="list-work"><%= htmlWork %></div>
<p><a href="javascript:void(0)" class="itemadd" url-key="addwork" list="list-work">添加工作经历</a></p>

<p><a href="javascript:void(0)" id="finish">完成</a></p>
<script>
var rid = document.getElementById('ResumeId'), C = '/Ashx/Comm/CommonRequest.aspx?ver=';
var kinds = { CurrentTrade: 'trade', WishTrade: 'trade', wordIndustry: 'trade', CurrentJob: 'sort', WishJobSort: 'sort', WishAddress: 'city', workTrade: 'property' };
function send(url, data, done) {
    var x = new XMLHttpRequest();
    x.open(data == null ? 'GET' : 'POST', url, true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onload = function () { if (x.status == 200) done(x.responseText); else alert('操作失败，请检查填写的内容！'); };
    x.send(data);
}
function open1(url) {
    if (!rid.value) { alert('请先保存简历名称！'); return; }
    location.href = url + rid.value;
}
function fields(block) {
    var s = [], list = block.querySelectorAll('input,select,textarea');
    for (var i = 0; i < list.length; i++) {
        var el = list[i];
        if (!el.name || ((el.type == 'radio' || el.type == 'checkbox') && !el.checked)) continue;
        s.push(encodeURIComponent(el.name) + '=' + encodeURIComponent(el.value));
    }
    return s.join('&');
}
// Fills a select from a lookup of CommonRequest.aspx, keeping its first option.
function fill(select, url, id, name) {
    send(url, null, function (t) {
        var list = JSON.parse(t);
        select.options.length = 1;
        for (var i = 0; i < list.length; i++) {
            if (list[i][name] != '请选择') select.add(new Option(list[i][name], list[i][id]));
            var sub = list[i].data || [];
            for (var j = 0; j < sub.length; j++) select.add(new Option('　' + sub[j][name], sub[j][id]));
        }
    });
}
// The forms' choosers (trade, job, area, company kind) become selects that set their hidden field.
function pickers(block) {
    var links = block.querySelectorAll('a.btn4');
    for (var i = 0; i < links.length; i++) (function (a) {
        var hidden = a.parentNode.querySelector('input[type=hidden]'), kind = kinds[hidden.id], orig = hidden.value;
        var s1 = document.createElement('select'), s2 = document.createElement('select');
        s1.add(new Option(a.textContent, orig));
        s2.add(new Option('＝请选择＝', ''));
        a.parentNode.insertBefore(s1, a);
        a.style.display = 'none';
        s1.onchange = function () { hidden.value = s1.value; };
        if (kind == 'trade') fill(s1, C + 'verCalling', 'trade_ID', 'trade_Name');
        if (kind == 'property') fill(s1, C + 'verProperty', 'pro_ID', 'pro_Name');
        if (kind == 'sort' || kind == 'city') {
            a.parentNode.insertBefore(s2, a);
            s1.onchange = function () {
                s2.options.length = 1;
                hidden.value = s1.selectedIndex == 0 ? orig : (kind == 'city' ? s1.value : '');
                if (s1.selectedIndex > 0) {
                    if (kind == 'city') fill(s2, C + 'verArea&pid=' + s1.value, 'city_ID', 'city_Name');
                    else fill(s2, C + 'jobSort&pid=' + s1.value, 'sort_id', 'sort_name');
                }
            };
            s2.onchange = function () { hidden.value = s2.value || (kind == 'city' ? s1.value : ''); };
            if (kind == 'city') fill(s1, C + 'verArea&pid=-1', 'city_ID', 'city_Name');
            else fill(s1, C + 'jobVocational', 'job_id', 'job_name');
        }
    })(links[i]);
    ['accountArea', 'currentArea'].forEach(function (p) {
        var s = block.querySelector('#' + p + 'S'), c = block.querySelector('#' + p + 'C'), x = block.querySelector('#' + p + 'X');
        if (!s) return;
        s.onchange = function () { c.options.length = 1; x.options.length = 1; if (s.value) fill(c, C + 'verArea&pid=' + s.value, 'city_ID', 'city_Name'); };
        c.onchange = function () { x.options.length = 1; if (c.value) fill(x, C + 'verArea&pid=' + c.value, 'city_ID', 'city_Name'); };
    });
}
document.onclick = function (e) {
    var a = e.target.closest('a');
    if (!a) return;
    var key = a.getAttribute('url-key'), cls = a.classList, block = a.closest('.edit_content') || a.closest('.block');
    var data = 'ResumeId=' + rid.value + '&operation=' + encodeURIComponent(key);
    if (a.id == 'finish') {
        send('ajax/EditResumeSave.ashx', 'operation=CheckResume&ResumeId=' + rid.value, function (t) {
            if (t == 'true') location.href = 'Personal_MyResume.aspx'; else alert('请完善以下内容：' + t);
        });
        return;
    }
    if (!key && !cls.contains('itemcancel') && !cls.contains('itemAddDel')) return;
    if (!rid.value && key != 'resumeName' && key != 'baseInfo') { alert('请先保存简历名称！'); return; }
    if (cls.contains('itemedit')) {
        send('ajax/EditResume.ashx', data, function (t) { block.oldHtml = block.innerHTML; block.innerHTML = t; pickers(block); });
    } else if (cls.contains('itemsave')) {
        send('ajax/EditResumeSave.ashx', data + '&' + fields(block), function (t) {
            if (t.indexOf('falsemsg:') == 0) { alert(t.substring(9)); return; }
            block.innerHTML = t;
            var added = document.getElementById('addresid');
            if (added) rid.value = added.value;
        });
    } else if (cls.contains('itemDelete')) {
        if (!confirm('确定删除吗？')) return;
        send('ajax/EditResumeSave.ashx', data + '&action=delete', function (t) {
            if (t == 'True') block.parentNode.removeChild(block); else alert('删除失败！');
        });
    } else if (cls.contains('itemcancel')) {
        block.innerHTML = block.oldHtml;
    } else if (cls.contains('itemAddDel')) {
        block.parentNode.removeChild(block);
    } else if (cls.contains('itemadd')) {
        send('ajax/EditResume.ashx', data, function (t) {
            var list = document.getElementById(a.getAttribute('list'));
            list.insertAdjacentHTML('beforeend', t);
            pickers(list.lastElementChild);
        });
    }
};
</script>
</body>
</html>
