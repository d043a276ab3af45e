"""Products and information: proInfoList, AddproInfo, ShowProClass."""
import re

from conftest import BASE, P, PNG, add_category, db, login, page, submit, submit_again

ADD = "Product/AddproInfo.aspx?IsPro=1&oneId=1"
LIST = "Product/proInfoList.aspx?IsPro=1&oneId=1"


def add_product(s, category, title, data=None, files=None):
    url, text = page(s, ADD)
    if 'selected="selected" value="%d"' % category not in text:
        text = submit_again(s, url, text, {"=__EVENTTARGET": P + "DroponeId", "DroponeId": str(category)}).text
    fields = {"txtproTitle": title, "=txtproContent": "内容", "BtnArchive": "保 存"}
    fields.update(data or {})
    r = submit_again(s, url, text, fields, files)
    assert "产品新增成功" in r.text
    return db("SELECT max(Uid) FROM proInfo WHERE proTitle=?", (title,))[0][0]


def titles(text):
    return re.findall(r"<td>(货\w+)</td>", text)


def test_add_product_with_every_part(admin):
    top = add_category(admin, "商品类别一")
    category = add_category(admin, "商品类别二", top)
    red = db("INSERT INTO Brand (BName, Bvalue, isShow, ProId) VALUES ('颜色', '红', 1, ?) RETURNING Uid", (top,))[0][0]
    url, text = page(admin, ADD)
    r = submit_again(admin, url, text, {"=__EVENTTARGET": P + "DroponeId", "DroponeId": str(category)})
    assert 'value="%d" />红' % red in r.text and "--商品类别二" in r.text
    assert "普通会员:" in r.text and "高级会员:" in r.text
    r = submit_again(admin, url, r.text, {"butimgs": "增加图片"})
    assert 'name="fileimg1"' in r.text
    r = submit_again(admin, url, r.text, {
        "txtproTitle": "货衬衫", "=proBrandatt": str(red), "=UserPrice": ["90", "80"], "chkshow$0": "3", "Dropunit": "7",
        "txtoldPrice": "100", "txtNowPrice": "95", "txtsurplus": "8", "txtproNo": "NO-1", "txtnorms": "XL", "txtSimpContent": "简介",
        "=txtproContent": '<p onclick="steal()">好衣服<script>alert(1)</script><scr<script></script>ipt>alert(2)</script>'
                          '<img/onerror=alert(3)><img src="a.png"onerror=alert(4)></p>', "chkStatus": None, "BtnArchive": "保 存"},
        {"=fileimg0": PNG, "=fileimg1": ("b.gif", b"GIF89a", "image/gif")})
    assert "产品新增成功" in r.text
    row = db("SELECT Uid, oneId, BrandAtt, show, unit, oldPrice, NowPrice, Integral, surplus, proNo, norms, proContent,"
             " SimpContent, Status, IsPro, OpUserName, proImgs FROM proInfo WHERE proTitle='货衬衫'")[0]
    uid = row[0]
    assert row[1:-1] == (category, ",%d," % red, ",3,", "个", 100, 95, 100, 8, "NO-1", "XL", '<p>好衣服<img><img src="a.png"></p>', "简介", 0, 1, "admin")
    assert re.fullmatch(r"UpFile/\w+0\.png\\UpFile/\w+1\.gif", row[-1])
    assert db("SELECT BTId, Price FROM UserPrice WHERE ProId=? ORDER BY BTId", (uid,)) == [(1, 90), (2, 80)]


def test_add_refuses_an_empty_title_and_a_file_that_is_no_image(admin):
    url, text = page(admin, ADD)
    r = submit_again(admin, url, text, {"txtproTitle": "", "BtnArchive": "保 存"})
    assert "商品名称： 项不能为空" in r.text
    r = submit_again(admin, url, text, {"txtproTitle": "货文本", "=txtproContent": "内容", "BtnArchive": "保 存"}, {"=fileimg0": ("a.txt", b"x", "text/plain")})
    assert "请上传png;bmp;jpg;gif格式的图片" in r.text
    assert db("SELECT count(*) FROM proInfo WHERE proTitle IN ('', '货文本')") == [(0,)]


def test_add_without_member_levels(admin):
    db("UPDATE BaseTable SET BaseType='x02' WHERE BaseType='02'")
    try:
        uid = add_product(admin, add_category(admin, "商品类别十三"), "货无会员价")
    finally:
        db("UPDATE BaseTable SET BaseType='02' WHERE BaseType='x02'")
    assert db("SELECT count(*) FROM UserPrice WHERE ProId=?", (uid,)) == [(0,)]


def test_picture_inputs_from_one_to_five(admin):
    url, text = page(admin, ADD)
    assert re.findall(r'name="(fileimg\d)"', text) == ["fileimg0"]
    other = login()[0]
    for i in range(5):
        text = submit_again(admin, url, text, {"butimgs": "增加图片"}).text
        page(other, ADD)
    assert re.findall(r'name="(fileimg\d)"', text) == ["fileimg%d" % i for i in range(5)]
    text = submit_again(admin, url, text, {"butimgs2": "减少图片"}).text
    assert len(re.findall(r'name="fileimg\d"', text)) == 4


def test_edit_shows_the_product_and_keeps_pictures_left_empty(admin):
    category = add_category(admin, "商品类别三")
    uid = add_product(admin, category, "货裤子", {"txtproNo": "K-1", "=UserPrice": ["50", "40"]}, {"=fileimg0": PNG})
    image = db("SELECT proImgs FROM proInfo WHERE Uid=?", (uid,))[0][0]
    url, text = page(admin, "Product/AddproInfo.aspx?Uid=%d&IsPro=1&oneId=1" % uid)
    for shown in ('value="货裤子"', 'value="K-1"', 'name="UserPrice" value="50"', 'name="UserPrice" value="40"',
                  '<img src="../../%s" />' % image, '<option selected="selected" value="%d">' % category, "修改商品"):
        assert shown in text
    r = submit_again(admin, url, text, {"txtproTitle": "货长裤", "=UserPrice": ["45", "40"], "BtnArchive": "保 存"})
    assert "产品修改成功" in r.text
    assert db("SELECT proTitle, proNo, proImgs FROM proInfo WHERE Uid=?", (uid,)) == [("货长裤", "K-1", image)]
    assert db("SELECT BTId, Price FROM UserPrice WHERE ProId=? ORDER BY BTId", (uid,)) == [(1, 45), (2, 40)]


def test_rows_follow_the_top_category_field_settings(admin):
    top = add_category(admin, "商品类别四")
    db("INSERT INTO proFileShow (BackId, showFile, show, fileName) VALUES (?, '书名：', 1, 'proTitle'), (?, '', 0, 'norms')", (top, top))
    url, text = page(admin, ADD)
    assert "ctl00_ContentPlaceHolder1_trnorms" in text
    r = submit_again(admin, url, text, {"=__EVENTTARGET": P + "DroponeId", "DroponeId": str(top)})
    assert "书名：" in r.text and "ctl00_ContentPlaceHolder1_trnorms" not in r.text


def test_group_products_are_searched_ticked_and_saved(admin):
    category = add_category(admin, "商品类别五")
    part = add_product(admin, category, "货配件")
    url, text = page(admin, ADD)
    assert "trGroupId" not in text
    text = submit_again(admin, url, text, {"=__EVENTTARGET": P + "chkIsGroup", "chkIsGroup": "on"}).text
    assert "ctl00_ContentPlaceHolder1_trGroupId" in text
    text = submit_again(admin, url, text, {"txtSeach": "配件", "BtnSeach": "搜 索"}).text
    boxes = re.findall(r'name="([^"]+chkGroupId\$\d)"[^>]*value="(\d+)"', text)
    assert [v for _, v in boxes] == [str(part)]
    text = submit_again(admin, url, text, {"=__EVENTTARGET": boxes[0][0], "=" + boxes[0][0]: str(part)}).text
    assert re.search(r'id="ctl00_ContentPlaceHolder1_LitGroupId">货配件<', text)
    r = submit_again(admin, url, text, {"txtproTitle": "货套装", "=txtproContent": "套装", "BtnArchive": "保 存"})
    assert "产品新增成功" in r.text
    assert db("SELECT IsGroup, GroupId FROM proInfo WHERE proTitle='货套装'") == [(1, ",%d," % part)]


def test_group_edit_ticks_whole_ids_and_unticks_a_middle_part(admin):
    category = add_category(admin, "商品类别十二")
    for uid, title in ((851, "货组件"), (8513, "货组件甲"), (8514, "货组件乙"), (8515, "货组件丙"), (8516, "货组合")):
        db("UPDATE proInfo SET Uid=? WHERE Uid=?", (uid, add_product(admin, category, title)))
    db("UPDATE proInfo SET IsGroup=1, GroupId=',8513,8514,8515,' WHERE Uid=8516")
    url, text = page(admin, "Product/AddproInfo.aspx?Uid=8516&IsPro=1&oneId=1")
    text = submit_again(admin, url, text, {"txtSeach": "货组件", "BtnSeach": "搜 索"}).text
    ticked = re.findall(r'name="([^"]+chkGroupId\$\d)" checked="checked"[^>]*value="(\d+)"', text)
    assert 'value="851"' in text
    assert [v for _, v in ticked] == ["8513", "8514", "8515"]
    text = submit_again(admin, url, text, {"=__EVENTTARGET": ticked[1][0], "=" + ticked[1][0]: None}).text
    assert re.search(r'id="ctl00_ContentPlaceHolder1_LitGroupId">货组件甲,货组件丙<', text)


def test_list_shows_pictures_and_comment_counts(admin):
    category = add_category(admin, "商品类别六")
    with_images = add_product(admin, category, "货附图", files={"=fileimg0": PNG})
    with_main = add_product(admin, category, "货主图")
    add_product(admin, category, "货无图")
    db("UPDATE proInfo SET proImg='UpFile/main.png' WHERE Uid=?", (with_main,))
    db("INSERT INTO pinLun (ProId, UserName, isRead, IsPl, Pcontent, AddTime) VALUES (?, 'a', 0, 1, '好', '2026-01-01 00:00:00'),"
       " (?, 'b', 1, 1, '好', '2026-01-01 00:00:00')", (with_images, with_images))
    r = submit(admin, LIST, {"DropProClass": str(category), "butSeach": "搜 索"})
    image = db("SELECT proImgs FROM proInfo WHERE Uid=?", (with_images,))[0][0]
    assert '<img src="../../%s" width="80" />' % image in r.text
    assert '<img src="../../UpFile/main.png" width="80" />' in r.text and "还没有上传图片" in r.text
    assert '<a href="pinLunlList.aspx?proId=%d">总 2 [<font color="red">未 1</font>]</a>' % with_images in r.text


def test_list_search(admin):
    top = add_category(admin, "商品类别七")
    other = add_category(admin, "商品类别八", top)
    add_product(admin, top, "货毛衣", {"chkshow$1": "4", "txtnorms": "均码"})
    add_product(admin, other, "货围巾", {"chkStatus": None})
    notes = add_product(admin, other, "货帽子")
    db("UPDATE proInfo SET noReadPl=1, upTime='2020-05-05 00:00:00' WHERE Uid=?", (notes,))
    url, text = page(admin, LIST)
    for fields, found in (({"DropProClass": str(top)}, ["货毛衣", "货帽子"]),
                          ({"DropProClass": str(top), "chkStatus": "on"}, ["货毛衣", "货围巾", "货帽子"]),
                          ({"DropProClass": str(other), "chkStatus": "on"}, ["货围巾", "货帽子"]),
                          ({"DropShow": "4"}, ["货毛衣"]), ({"chknoReadPl": "on"}, ["货帽子"]),
                          ({"txtSeach": "均码"}, ["货毛衣"]),
                          ({"DropProClass": str(top), "startdate": "2020-01-01", "enddate": "2020-12-31"}, ["货帽子"])):
        fields["butSeach"] = "搜 索"
        assert sorted(titles(submit_again(admin, url, text, fields).text)) == sorted(found), fields


def test_list_select_edit_and_delete(admin):
    category = add_category(admin, "商品类别九")
    uid = add_product(admin, category, "货鞋子")
    r = submit(admin, LIST, {"DropProClass": str(category), "butSeach": "搜 索"})
    url, text = r.url, r.text
    for button in ({"BtnDelete": "删除"}, {"BtnEdit": "编辑"}):
        assert "请选择需要操作的项！" in submit_again(admin, url, text, button).text
    page(login()[0], "Product/proInfoList.aspx?IsPro=0&oneId=2")
    r = submit_again(admin, url, text, {"BtnInsert": "新增"})
    assert r.url.endswith("/admin/Product/AddproInfo.aspx?IsPro=1&oneId=1")
    r = submit_again(admin, url, text, {"=__EVENTTARGET": P + "DataGrid1$ctl01$ctl00"})
    r = submit_again(admin, url, r.text, {"BtnEdit": "编辑"})
    assert r.url.endswith("/admin/Product/AddproInfo.aspx?Uid=%d&oneId=1&ispro=1" % uid)
    text = submit_again(admin, url, text, {"btnAll": "全选"}).text
    assert text.count('checked="checked"') == 1
    r = submit_again(admin, url, text, {"BtnDelete": "删除"})
    assert db("SELECT count(*) FROM proInfo WHERE Uid=?", (uid,)) == [(0,)]


def test_information_items_of_a_section(admin):
    url, text = page(admin, "Product/AddproInfo.aspx?IsPro=0&oneId=2")
    assert "添加新新闻资讯" in text and 'value="新闻资讯"' in text and "标题：" in text
    assert 'name="ctl00$ContentPlaceHolder1$fileproImg"' in text and "fileimg0" not in text and "会员价" not in text
    r = submit_again(admin, url, text, {"txtproTitle": "资讯开业", "=txtproContent": "今天开业", "BtnArchive": "保 存"}, {"fileproImg": PNG})
    assert "资讯新增成功" in r.text
    uid, image = db("SELECT Uid, proImg FROM proInfo WHERE proTitle='资讯开业' AND IsPro=0 AND oneId=2")[0]
    assert image.startswith("UpFile/")

    _, text = page(admin, "Product/proInfoList.aspx?IsPro=0&oneId=2")
    assert "新闻资讯列表" in text and "资讯开业" in text and "<td>主题</td>" in text and "ctl00_ContentPlaceHolder1_DropProClass" not in text
    _, text = page(admin, "Product/proInfoList.aspx?IsPro=0&oneId=3&isJob=1")
    assert "<td>招聘职位</td>" in text and "<td>图片</td>" not in text

    url, text = page(admin, "Product/AddproInfo.aspx?Uid=%d&IsPro=0&oneId=2" % uid)
    assert "修改新闻资讯" in text and "今天开业" in text
    r = submit_again(admin, url, text, {"txtproTitle": "资讯开张", "BtnArchive": "保 存"})
    assert "资讯修改成功" in r.text
    assert db("SELECT proTitle, proImg FROM proInfo WHERE Uid=?", (uid,)) == [("资讯开张", image)]

    url, text = page(admin, "Product/AddproInfo.aspx?Uid=%d&IsPro=0&oneId=2&Isdy=1" % uid)
    assert "名称：" in text and "内容：" in text and "trproTitle" not in text
    r = submit_again(admin, url, text, {"=txtproContent": "关于我们", "BtnArchive": "保 存"})
    assert "资讯开张编辑成功！" in r.text
    assert db("SELECT proContent FROM proInfo WHERE Uid=?", (uid,)) == [("关于我们",)]


def test_category_picker(admin):
    top = add_category(admin, "商品类别十")
    child = add_category(admin, "商品类别十一", top)
    url, text = page(admin, "Product/ShowProClass.aspx")
    names = re.findall(r"__doPostBack\(&#39;ProClassTv&#39;,&#39;(sel\|[\d_]+)&#39;\)[^>]*>([^<]+)<", text)
    assert [n for _, n in names][-2:] == ["商品类别十", "商品类别十一"] and names[-1][0].count("_") == 1
    r = submit_again(admin, url, text, {"=__EVENTTARGET": "ProClassTv", "=__EVENTARGUMENT": names[-1][0]})
    assert "window.returnValue='%d';window.close();" % child in r.text
    assert "page.dialogReturn(window.returnValue)" in text

    url, text = page(admin, ADD)
    r = submit_again(admin, url, text, {"AllClass": "所有类别"})
    assert '<iframe name="s" src="ShowProClass.aspx"' in r.text and "d.showModal()" in r.text and "getElementById('ctl00_ContentPlaceHolder1_hidoneId2')" in r.text
    assert re.search(r'id="ctl00_ContentPlaceHolder1_hidoneId2"[^>]*onchange="[^"]*DroponeId', r.text)
