"""The site itself: login, the admin home, URLs matched ignoring case."""
import requests

from conftest import BASE, login


def test_login_reaches_frame_main_with_the_product_pages():
    s, r = login()
    assert r.url.endswith("/admin/FrameMain.aspx")
    for link in ("Product/proClass.aspx", "Product/BrandList.aspx", "Product/proInfoList.aspx?IsPro=1&amp;oneId=1",
                 "Product/proInfoList.aspx?IsPro=0&amp;oneId=2", "isJob=1"):
        assert link in r.text


def test_login_refused_with_a_wrong_password_or_an_empty_field():
    for user, password, message in (("admin", "wrong", "用户名或密码错误！"), ("admin", "", "请输入用户名和密码！"),
                                    ("", "admin", "请输入用户名和密码！")):
        s, r = login(user, password)
        assert r.url.endswith("/admin/Login.aspx")
        assert message in r.text
        assert "请先登录" in s.get(BASE + "/admin/FrameMain.aspx").text


def test_frame_main_says_a_refused_page_is_not_allowed():
    assert "您没有访问该页面的权限！" in requests.get(BASE + "/admin/FrameMain.aspx?Err=2").text


def test_url_is_matched_to_its_file_ignoring_case():
    r = requests.get(BASE + "/ADMIN/login.aspx")
    assert r.status_code == 200 and "txtPassWord" in r.text
