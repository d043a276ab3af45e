"""Product comments: pinLunLlist (the front end writes the rows)."""
import re

from conftest import P, db, page, submit_again

LIST = "Product/pinLunlList.aspx?proId=%d"


def add_product_with_comments(count):
    uid = db("INSERT INTO proInfo (oneId, proTitle, IsPro, Status) VALUES (1, '评论商品', 1, 1) RETURNING Uid")[0][0]
    for i in range(count):
        db("INSERT INTO pinLun (ProId, UserId, UserName, Email, Tele, isRead, isSHow, IsPl, Pcontent, AddTime)"
           " VALUES (?, ?, ?, 'u@shop.cn', '123', 0, ?, 1, ?, ?)", (uid, i % 2 * 7, "会员%d" % i, i % 2, "评论%d" % i, "2026-01-01 10:%02d:00" % i))
    return uid


def test_list_newest_first_and_marks_read(admin):
    uid = add_product_with_comments(3)
    _, text = page(admin, LIST % uid)
    assert re.findall(r"<p>(评论\d)</p>", text) == ["评论2", "评论1", "评论0"]
    assert text.count("未读") == 3 and "评论商品" in text and "u@shop.cn" in text and "2026-01-01 10:02" in text
    assert re.findall(r"前台(?:不)?显示", text) == ["前台不显示", "前台显示", "前台不显示"]
    assert text.count("[查看会员]") == 1 and "AddUser.aspx?isUser=0&amp;Uid=7" in text
    assert db("SELECT count(*) FROM pinLun WHERE ProId=? AND isRead=0", (uid,)) == [(0,)]
    assert "未读" not in page(admin, LIST % uid)[1]


def test_show_switch_and_delete(admin):
    uid = add_product_with_comments(2)
    url, text = page(admin, LIST % uid)
    buttons = re.findall(r'name="([^"]+btnShow)" value="([^"]+)"', text)
    assert [v for _, v in buttons] == ["关闭显示", "开启显示"]
    text = submit_again(admin, url, text, {"=" + buttons[0][0]: buttons[0][1]}).text
    assert db("SELECT isSHow FROM pinLun WHERE ProId=? ORDER BY PId", (uid,)) == [(0,), (0,)]
    assert 'value="开启显示"' in text and 'value="关闭显示"' not in text

    assert "return confirm(&#39;确认删除此评论！&#39;);" in text
    delete = re.findall(r'name="([^"]+btnDelete)"', text)[1]
    text = submit_again(admin, url, text, {"=" + delete: "删除"}).text
    assert db("SELECT Pcontent FROM pinLun WHERE ProId=?", (uid,)) == [("评论1",)]
    assert re.findall(r"<p>(评论\d)</p>", text) == ["评论1"]


def test_more_comments_than_a_page(admin):
    uid = add_product_with_comments(12)
    url, text = page(admin, LIST % uid)
    assert "共 12 条记录　第 1/2 页" in text and len(re.findall(r"<p>评论", text)) == 10
    text = submit_again(admin, url, text, {"=__EVENTTARGET": P + "FenYe1$lbNext"}).text
    assert "第 2/2 页" in text and re.findall(r"<p>(评论\d+)</p>", text) == ["评论1", "评论0"]
