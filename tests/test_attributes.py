"""Product attributes: BrandList, AddBrand."""
import re

from conftest import add_category, db, page, submit, submit_again


def add_attribute(s, category, name, value="红", multiple=False):
    r = submit(s, "Product/AddBrand.aspx", {"DropProId": str(category), "txtBName": name, "txtBvalue": value,
                                            "DropattType": "1" if multiple else "0", "BtnEdit": "保 存"})
    assert "新增参数成功！" in r.text
    return db("SELECT max(Uid) FROM Brand WHERE BName=?", (name,))[0][0]


def names(text):
    return re.findall(r"选定</a></td><td>([^<]+)</td>", text)


def test_add_and_edit_an_attribute(admin):
    category = add_category(admin, "参数类别一")
    uid = add_attribute(admin, category, "参数颜色", multiple=True)
    assert db("SELECT BName, Bvalue, attType, isShow, ProId FROM Brand WHERE Uid=?", (uid,)) == [("参数颜色", "红", 1, 1, category)]
    assert db("SELECT count(*) FROM AdminLog WHERE LogText=?", ("新增 ‘参数颜色’参数",)) == [(1,)]

    url, text = page(admin, "Product/AddBrand.aspx?up=%d" % uid)
    assert 'value="参数颜色"' in text and '<option selected="selected" value="1">多选项' in text
    r = submit_again(admin, url, text, {"txtBvalue": "蓝", "DropattType": "0", "chkisShow": None, "BtnEdit": "保 存"})
    assert "参数修改成功!" in r.text
    assert db("SELECT Bvalue, attType, isShow FROM Brand WHERE Uid=?", (uid,)) == [("蓝", 0, 0)]
    r = submit(admin, "Product/AddBrand.aspx?up=%d" % uid, {"BtnDelete": "返 回"})
    assert r.url.endswith("/admin/Product/BrandList.aspx")


def test_list_newest_first_and_search(admin):
    one, two = add_category(admin, "参数类别二"), add_category(admin, "参数类别三")
    add_attribute(admin, one, "参数尺码", multiple=True)
    add_attribute(admin, two, "参数材质")
    _, text = page(admin, "Product/BrandList.aspx")
    assert names(text)[:2] == ["参数材质", "参数尺码"]
    assert re.search(r"<td>参数尺码</td><td>红</td><td>参数类别二</td><td>多选项</td><td>显示</td>", text)
    r = submit(admin, "Product/BrandList.aspx", {"DropProId": str(one), "seach": "搜 索"})
    assert names(r.text) == ["参数尺码"]
    r = submit(admin, "Product/BrandList.aspx", {"Seach_Name": "材", "seach": "搜 索"})
    assert names(r.text) == ["参数材质"]


def test_pages_and_the_page_is_remembered(admin):
    category = add_category(admin, "参数类别四")
    for i in range(12):
        add_attribute(admin, category, "参数分页%02d" % i)
    url, text = page(admin, "Product/BrandList.aspx")
    total = db("SELECT count(*) FROM Brand")[0][0]
    pages = (total + 9) // 10
    assert "共 %d 条记录　第 1/%d 页" % (total, pages) in text and "参数分页11" in text
    r = submit_again(admin, url, text, {"=__EVENTTARGET": "ctl00$ContentPlaceHolder1$FenYe1$lbNext"})
    assert "第 2/%d 页" % pages in r.text and "参数分页01" in r.text and "参数分页11" not in r.text
    _, text = page(admin, "Product/BrandList.aspx")
    assert "第 2/%d 页" % pages in text


def test_select_tick_edit_and_delete(admin):
    category = add_category(admin, "参数类别五")
    first = add_attribute(admin, category, "参数甲")
    add_attribute(admin, category, "参数乙")
    url, text = page(admin, "Product/BrandList.aspx")
    r = submit_again(admin, url, text, {"btnAll": "全选"})
    assert r.text.count('checked="checked"') == len(names(text))
    r = submit_again(admin, url, r.text, {"DataGrid1$ctl01$ChkSelect": None, "btnInverse": "反选"})
    assert r.text.count('checked="checked"') == 1

    for button in ({"BtnDelete": "删除"}, {"BtnEdit": "编辑"}):
        assert "请选择需要操作的项！" in submit_again(admin, url, text, button).text
    assert names(text)[1] == "参数甲"
    r = submit_again(admin, url, text, {"=__EVENTTARGET": "ctl00$ContentPlaceHolder1$DataGrid1$ctl02$ctl00"})
    r = submit_again(admin, url, r.text, {"BtnEdit": "编辑"})
    assert r.url.endswith("/admin/Product/AddBrand.aspx?up=%d" % first)
    assert "BtnDelete" in text and "return confirm(" in text

    r = submit_again(admin, url, text, {"DataGrid1$ctl02$ChkSelect": "on", "BtnDelete": "删除"})
    assert "参数甲" not in names(r.text)
    assert db("SELECT count(*) FROM Brand WHERE Uid=?", (first,)) == [(0,)]
