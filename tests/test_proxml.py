"""The field configuration page stays behind its value-added service check."""
from conftest import BASE


def test_refused_without_the_key_and_with_a_wrong_one(admin):
    for query in ("", "?admin=admin", "?admin=21232f297a57a5a743894a0e4a801fc3&backId=1"):
        r = admin.get(BASE + "/admin/Product/proXml.aspx" + query)
        assert r.text == "此项为增值服务，如有疑问请与管理员联系!"
