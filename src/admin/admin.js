// 后台页面的公用脚本

// 后台页面（类别的下级列表除外）不在 iframe 中打开
if (window.frameElement && !/ProClass_GetChild/i.test(location.pathname)) {
    top.location.href = location.href;
}

// 展开或收起类别的下级：第一次点击时在面板中以 iframe 载入 ProClass_GetChild.aspx
function ShowAndHide(panelId, id, parentId) {
    var panel = document.getElementById(panelId);
    if (panel.innerHTML.replace(/\s/g, '') == '') {
        panel.innerHTML = '<iframe src="ProClass_GetChild.aspx?ParentCard=' + parentId + '" frameborder="0" style="width:100%;height:0;border:0" onload="fitFrame(this)"></iframe>';
        panel.style.display = '';
    } else {
        panel.style.display = panel.style.display == 'none' ? '' : 'none';
    }
    if (window.frameElement && parent.fitFrame) {
        parent.fitFrame(window.frameElement);
    }
}

// iframe 的高度随其内容
function fitFrame(frame) {
    frame.style.height = frame.contentWindow.document.body.scrollHeight + 'px';
    if (window.frameElement && parent.fitFrame) {
        parent.fitFrame(window.frameElement);
    }
}

// 行的鼠标移入、移出
function setbg1(row) {
    row.className = '';
}

function setbg2(row) {
    row.className = 'bgOver';
}
