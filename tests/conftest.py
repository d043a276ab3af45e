"""Helpers: log in, and post a page's form back as a browser would (every field with its value, __VIEWSTATE included)."""
import os
import sqlite3
from html.parser import HTMLParser

import pytest
import requests

BASE = os.environ.get("SHOP_URL", "http://127.0.0.1:8080")
DB = os.environ.get("SHOP_DB", os.path.join(os.path.dirname(__file__), "..", "src", "App_Data", "shop.db"))


class Form(HTMLParser):
    """The fields of the page's form: the values a browser would send (a list a name), and its file inputs."""

    def __init__(self, text):
        super().__init__()
        self.values, self.files, self.select, self.textarea = {}, [], None, None
        self.feed(text)

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        name = a.get("name")
        if tag == "input" and name:
            kind = a.get("type", "text")
            if kind == "file":
                self.files.append(name)
            elif kind in ("checkbox", "radio"):
                if "checked" in a:
                    self.values.setdefault(name, []).append(a.get("value", "on"))
            elif kind not in ("submit", "button", "image", "reset"):
                self.values.setdefault(name, []).append(a.get("value", ""))
        elif tag == "select":
            self.select = name
        elif tag == "option" and self.select and (self.select not in self.values or "selected" in a):
            self.values[self.select] = [a.get("value", "")]
        elif tag == "textarea":
            self.textarea = name
            self.values[name] = [""]

    def handle_endtag(self, tag):
        if tag == "select":
            self.select = None
        elif tag == "textarea":
            self.values[self.textarea] = [self.values[self.textarea][0].removeprefix("\r\n").removeprefix("\n")]
            self.textarea = None

    def handle_data(self, data):
        if self.textarea:
            self.values[self.textarea][0] += data


def postback(session, url, page, data=None, files=None):
    """Posts the form of page (its text) back to url with data changed, as multipart with the file inputs."""
    form = Form(page)
    values = dict(form.values)
    for key, value in (data or {}).items():
        if value is None:
            values.pop(key, None)
        else:
            values[key] = value
    parts = {name: ("", b"", "application/octet-stream") for name in form.files}
    parts.update(files or {})
    return session.post(url, data=values, files=parts or None)


def login(user="admin", password="admin"):
    s = requests.Session()
    url = BASE + "/admin/Login.aspx"
    r = postback(s, url, s.get(url).text, {"txtUserName": user, "txtPassWord": password, "BtnLogin": "登 录"})
    return s, r


@pytest.fixture
def admin():
    return login()[0]


def db(sql, args=()):
    with sqlite3.connect(DB) as c:
        return c.execute(sql, args).fetchall()


P = "ctl00$ContentPlaceHolder1$"
PNG = ("a.png", b"\x89PNG\r\n\x1a\n" + b"\0" * 16, "image/png")


def page(session, path):
    """GETs an admin page; returns (url, text)."""
    r = session.get(BASE + "/admin/" + path)
    assert r.status_code == 200, r.text[:3000]
    return r.url, r.text


def submit(session, path, data=None, files=None):
    """Opens an admin page, fills its form with data and files (names under ContentPlaceHolder1 unless
    they start with '=') and posts it back; returns the response."""
    url, text = page(session, path)
    return submit_again(session, url, text, data, files)


def submit_again(session, url, text, data=None, files=None):
    name = lambda k: k[1:] if k.startswith("=") else P + k
    r = postback(session, url, text, {name(k): v for k, v in (data or {}).items()}, {name(k): v for k, v in (files or {}).items()})
    assert r.status_code == 200, r.text[:3000]
    return r


def add_category(session, name, parent=None, pro=1):
    """Adds a category through pro_Edit.aspx; returns its Uid."""
    path = "Product/Pro_Edit.aspx" if parent is None else "Product/Pro_Edit.aspx?Ispro=%d&isInsert=1&Uid=%d" % (pro, parent)
    r = submit(session, path, {"txtoneTitle": name, "BtnArchive": "保 存"})
    assert "location.href='proClass.aspx'" in r.text
    return db("SELECT max(Uid) FROM proClass WHERE oneTitle=?", (name,))[0][0]
