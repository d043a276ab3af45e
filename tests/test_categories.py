"""Product categories: proClass, ProClass_GetChild, pro_Edit."""
import re

import requests

from conftest import BASE, PNG, add_category, db, login, page, submit, submit_again


def test_refused_without_login_or_without_the_right():
    for path in ("proClass.aspx", "ProClass_GetChild.aspx?ParentCard=1"):
        assert requests.get(BASE + "/admin/Product/" + path).url.endswith("/admin/FrameMain.aspx?Err=2")
    db("INSERT INTO AdminUser (UserName, PassWord, Rights) VALUES ('clerk', '21232f297a57a5a743894a0e4a801fc3', 'product/brandlist.aspx')")
    s, _ = login("clerk", "admin")
    assert s.get(BASE + "/admin/Product/proClass.aspx").url.endswith("/admin/FrameMain.aspx?Err=2")
    assert s.get(BASE + "/admin/Product/ProClass_GetChild.aspx?ParentCard=1").url.endswith("/admin/FrameMain.aspx?Err=2")
    assert s.get(BASE + "/admin/Product/BrandList.aspx").url.endswith("/admin/Product/BrandList.aspx")


def test_add_top_category_and_child_then_list_them(admin):
    top = add_category(admin, "类别甲")
    url, text = page(admin, "Product/Pro_Edit.aspx?Ispro=1&isInsert=1&Uid=%d" % top)
    page(login()[0], "Product/Pro_Edit.aspx")
    submit_again(admin, url, text, {"txtoneTitle": "类别乙", "BtnArchive": "保 存"})
    child = db("SELECT max(Uid) FROM proClass WHERE oneTitle='类别乙'")[0][0]
    sort = lambda uid: "ABCDEFG"[len(str(uid)) - 1] + str(uid)
    assert db("SELECT BackId, Backs, ServerSort FROM proClass WHERE Uid=?", (top,)) == [(1, ",1,", sort(top))]
    assert db("SELECT BackId, Backs, ServerSort FROM proClass WHERE Uid=?", (child,)) == [(top, ",1,%d," % top, sort(top) + "_" + sort(child))]
    assert db("SELECT count(*) FROM AdminLog WHERE LogText=?", ("产品类别 类别乙 添加成功",)) == [(1,)]

    _, text = page(admin, "Product/proClass.aspx")
    assert "类别甲" in text and "类别乙" not in text
    assert "Pro_Edit.aspx?Ispro=1&amp;isInsert=1&amp;Uid=%d" % top in text
    assert "Pro_Edit.aspx?IsPro=1&amp;IsInsert=0&amp;Uid=%d" % top in text
    assert re.search(r"ShowAndHide\(&#39;\w+&#39;,&#39;%d&#39;,&#39;%d&#39;\)" % (top, top), text)
    script = admin.get(BASE + "/admin/admin.js").text
    assert "function ShowAndHide" in script and "ProClass_GetChild.aspx?ParentCard=" in script

    _, text = page(admin, "Product/ProClass_GetChild.aspx?ParentCard=%d" % top)
    assert "类别乙" in text and "Uid=%d" % child in text and "admin.js" in text


def test_name_is_required_and_only_images_upload(admin):
    r = submit(admin, "Product/Pro_Edit.aspx", {"txtoneTitle": "", "BtnArchive": "保 存"})
    assert "请输入类别名称！" in r.text
    r = submit(admin, "Product/Pro_Edit.aspx", {"txtoneTitle": "类别丙", "BtnArchive": "保 存"},
               {"fileoneImg": ("a.txt", b"text", "text/plain")})
    assert "请上传png;jpg;gif;bmp格式的图片" in r.text
    assert db("SELECT count(*) FROM proClass WHERE oneTitle IN ('', '类别丙')") == [(0,)]


def test_edit_keeps_the_image_when_none_is_uploaded(admin):
    top = add_category(admin, "类别丁")
    r = submit(admin, "Product/Pro_Edit.aspx?Ispro=1&isInsert=1&Uid=%d" % top,
               {"txtoneTitle": "类别戊", "txtone_keys": "关键字", "txtsort": "3", "BtnArchive": "保 存"}, {"fileoneImg": PNG})
    uid, img = db("SELECT Uid, oneImg FROM proClass WHERE oneTitle='类别戊'")[0]
    assert img.startswith("UpFile/") and img.endswith(".png")

    path = "Product/pro_Edit.aspx?IsPro=1&IsInsert=0&Uid=%d" % uid
    url, text = page(admin, path)
    assert 'value="类别丁"' in text and 'value="关键字"' in text and "../../" + img in text
    r = submit_again(admin, url, text, {"txtoneTitle": "类别己", "BtnArchive": "保 存"})
    assert "商品类别属性修改成功!" in r.text
    assert db("SELECT oneTitle, oneImg, one_keys, sort FROM proClass WHERE Uid=?", (uid,)) == [("类别己", img, "关键字", 3)]


def test_information_categories_use_the_information_titles(admin):
    _, text = page(admin, "Product/pro_Edit.aspx?IsPro=0&isInsert=1&Uid=2")
    assert "新增资讯类别" in text and 'value="新闻资讯"' in text
    uid = add_category(admin, "公司新闻", 2, pro=0)
    assert db("SELECT IsPros, Backs FROM proClass WHERE Uid=?", (uid,)) == [(0, ",2,")]
    r = submit(admin, "Product/pro_Edit.aspx?IsPro=0&IsInsert=0&Uid=%d" % uid, {"txtoneTitle": "行业新闻", "BtnArchive": "保 存"})
    assert "编辑资讯类别" in r.text and "资讯类别属性修改成功!" in r.text


def delete_button(text, uid):
    """The name of the delete button in the row of category uid."""
    return re.search(r'Uid=%d".*?__doPostBack\(&#39;([^&]+hy_delete)&#39;' % uid, text, re.S).group(1)


def test_delete_refused_with_children_done_without(admin):
    top = add_category(admin, "类别庚")
    child = add_category(admin, "类别辛", top)

    url, text = page(admin, "Product/proClass.aspx")
    r = submit_again(admin, url, text, {"=__EVENTTARGET": delete_button(text, top)})
    assert "该分类有下级分类" in r.text

    url, text = page(admin, "Product/ProClass_GetChild.aspx?ParentCard=%d" % top)
    r = submit_again(admin, url, text, {"=__EVENTTARGET": delete_button(text, child)})
    assert "删除成功！" in r.text
    url, text = page(admin, "Product/proClass.aspx")
    r = submit_again(admin, url, text, {"=__EVENTTARGET": delete_button(text, top)})
    assert "删除成功！" in r.text
    assert db("SELECT count(*) FROM proClass WHERE Uid IN (?, ?)", (top, child)) == [(0,)]


def test_top_categories_are_paged(admin):
    for i in range(11):
        db("INSERT INTO proClass (oneTitle, BackId, Backs, IsPros) VALUES (?, 1, ',1,', 1)", ("分页类别%02d" % i,))
    url, text = page(admin, "Product/proClass.aspx")
    top = db("SELECT count(*) FROM proClass WHERE BackId=1 AND IsPros=1")[0][0]
    assert len(re.findall(r"hy_delete_", text)) == 10 and "Page$2" in text
    r = submit_again(admin, url, text, {"=__EVENTTARGET": "ctl00$ContentPlaceHolder1$GridView1", "=__EVENTARGUMENT": "Page$2"})
    assert len(re.findall(r"hy_delete_", r.text)) == min(top - 10, 10) and "分页类别10" not in text
