-- 商城后台（商品管理部分）的数据库：SQLite 代替 SQL Server。是/否字段为 bit。
CREATE TABLE proClass (Uid integer PRIMARY KEY AUTOINCREMENT, oneTitle nvarchar(100), oneImg nvarchar(200) DEFAULT '',
  SimpContent ntext DEFAULT '', one_keys nvarchar(200) DEFAULT '', one_miaos nvarchar(500) DEFAULT '', sort int DEFAULT 1,
  BackId int DEFAULT 0, Backs nvarchar(200) DEFAULT ',', ServerSort nvarchar(200) DEFAULT '', FieldName nvarchar(50) DEFAULT '',
  tempName nvarchar(50) DEFAULT '', IsPros bit DEFAULT 1, showType nvarchar(10) DEFAULT '');
CREATE TABLE Brand (Uid integer PRIMARY KEY AUTOINCREMENT, BName nvarchar(100), BName_en nvarchar(100) DEFAULT '',
  Bvalue nvarchar(200), attType int DEFAULT 0, isShow bit DEFAULT 1, ProId int, addTime datetime);
CREATE TABLE pinLun (PId integer PRIMARY KEY AUTOINCREMENT, ProId int, UserId int DEFAULT 0, UserName nvarchar(50),
  Email nvarchar(100), Tele nvarchar(50), isRead bit DEFAULT 0, isSHow bit DEFAULT 0, IsPl bit DEFAULT 1, Pcontent ntext,
  AddTime datetime);
CREATE TABLE proInfo (Uid integer PRIMARY KEY AUTOINCREMENT, oneId int, BrandId int DEFAULT 0, proTitle nvarchar(200),
  subTitle nvarchar(200) DEFAULT '', proImg nvarchar(200) DEFAULT '', proImgs nvarchar(1000) DEFAULT '', proContent ntext DEFAULT '',
  SimpContent ntext DEFAULT '', show nvarchar(200) DEFAULT ',', Status bit DEFAULT 1, addTime datetime, upTime datetime,
  IsPro bit DEFAULT 1, sort int DEFAULT 50, IsDelete bit DEFAULT 0, OpUserName nvarchar(50), OpUserId int,
  spare1 nvarchar(200) DEFAULT '', spare2 nvarchar(200) DEFAULT '', spare3 nvarchar(200) DEFAULT '', spare4 nvarchar(200) DEFAULT '',
  spare5 nvarchar(200) DEFAULT '', IsGroup bit DEFAULT 0, GroupId nvarchar(1000) DEFAULT '', Hits int DEFAULT 1,
  NO nvarchar(50) DEFAULT '', proNo nvarchar(50) DEFAULT '', unit nvarchar(20) DEFAULT '', surplus int DEFAULT 1, proPay int DEFAULT 1,
  norms nvarchar(200) DEFAULT '', BrandAtt nvarchar(500) DEFAULT ',', oldPrice float DEFAULT 0, Integral float DEFAULT 0,
  VipPrice float DEFAULT 0, NowPrice float DEFAULT 0, noReadPl bit DEFAULT 0);
CREATE TABLE proFileShow (FsId integer PRIMARY KEY AUTOINCREMENT, BackId int, showFile nvarchar(50), show bit DEFAULT 1,
  fileName nvarchar(50));
CREATE TABLE proFile (FsId integer PRIMARY KEY AUTOINCREMENT, showFile nvarchar(50), fileName nvarchar(50));
CREATE TABLE UserPrice (Uid integer PRIMARY KEY AUTOINCREMENT, BTId int, Price float, ProId int);
CREATE TABLE BaseTable (Bid integer PRIMARY KEY AUTOINCREMENT, BaseName nvarchar(50), BaseType nvarchar(10),
  BaseNo nvarchar(20) DEFAULT '', BaseMemo nvarchar(200) DEFAULT '', Sort int DEFAULT 1);
CREATE TABLE AdminUser (Uid integer PRIMARY KEY AUTOINCREMENT, UserName nvarchar(50), PassWord nvarchar(50), Rights ntext DEFAULT '');
CREATE TABLE AdminLog (Uid integer PRIMARY KEY AUTOINCREMENT, UserName nvarchar(50), LogText nvarchar(500), LogType int,
  AddTime datetime, IP nvarchar(50));

-- 商品类别的根，和资讯的顶级栏目
INSERT INTO proClass (Uid, oneTitle, BackId, Backs, ServerSort, IsPros) VALUES (1, '商品类别', 0, ',', '', 1);
INSERT INTO proClass (Uid, oneTitle, BackId, Backs, ServerSort, IsPros) VALUES (2, '新闻资讯', 0, ',', '', 0);
INSERT INTO proClass (Uid, oneTitle, BackId, Backs, ServerSort, IsPros) VALUES (3, '招聘信息', 0, ',', '', 0);

-- 基础数据：02 会员等级（BaseMemo 为默认会员价），03 商品显示位置，09 单位
INSERT INTO BaseTable (BaseName, BaseType, BaseNo, BaseMemo, Sort) VALUES ('普通会员', '02', '0201', '0', 1);
INSERT INTO BaseTable (BaseName, BaseType, BaseNo, BaseMemo, Sort) VALUES ('高级会员', '02', '0202', '0', 2);
INSERT INTO BaseTable (BaseName, BaseType, BaseNo, Sort) VALUES ('首页推荐', '03', '0301', 1);
INSERT INTO BaseTable (BaseName, BaseType, BaseNo, Sort) VALUES ('新品上市', '03', '0302', 2);
INSERT INTO BaseTable (BaseName, BaseType, BaseNo, Sort) VALUES ('特价商品', '03', '0303', 3);
INSERT INTO BaseTable (BaseName, BaseType, BaseNo, Sort) VALUES ('件', '09', '0901', 1);
INSERT INTO BaseTable (BaseName, BaseType, BaseNo, Sort) VALUES ('个', '09', '0902', 2);
INSERT INTO BaseTable (BaseName, BaseType, BaseNo, Sort) VALUES ('套', '09', '0903', 3);

-- AddproInfo 中可配置的行（tr 名称 / lit 名称）
INSERT INTO proFile (showFile, fileName) VALUES ('所属类别：', 'oneId'),
  ('商品参数：', 'BrandAtt'),
  ('商品名称：', 'proTitle'),
  ('副标题：', 'subTitle'),
  ('图片：', 'proImg'),
  ('商品图片：', 'proImgs'),
  ('会员价：', 'MemberPrice'),
  ('显示位置：', 'show'),
  ('单位：', 'unit'),
  ('市场价：', 'oldPrice'),
  ('本店价：', 'NowPrice'),
  ('VIP价：', 'VipPrice'),
  ('积分：', 'Integral'),
  ('库存：', 'surplus'),
  ('起购数量：', 'proPay'),
  ('编号：', 'NO'),
  ('货号：', 'proNo'),
  ('规格：', 'norms'),
  ('点击数：', 'Hits'),
  ('备用字段1：', 'spare1'),
  ('备用字段2：', 'spare2'),
  ('备用字段3：', 'spare3'),
  ('备用字段4：', 'spare4'),
  ('备用字段5：', 'spare5'),
  ('详细内容：', 'proContent'),
  ('发布：', 'Status'),
  ('组合商品：', 'IsGroup');

-- 资讯栏目所显示的行（proXml 是增值服务，没有页面能写这些行）
INSERT INTO proFileShow (BackId, showFile, show, fileName)
  SELECT c.Uid, CASE f.fileName WHEN 'oneId' THEN '所属栏目：' WHEN 'proTitle' THEN '标题：' ELSE f.showFile END,
    f.fileName IN ('oneId', 'proTitle', 'proImg', 'SimpContent', 'proContent', 'Status', 'Hits'), f.fileName
  FROM proClass c, proFile f WHERE c.IsPros = 0 ORDER BY c.Uid, f.FsId;

-- 管理员 admin / admin（密码为 MD5）
INSERT INTO AdminUser (UserName, PassWord, Rights) VALUES ('admin', '21232f297a57a5a743894a0e4a801fc3',
  'product/proclass.aspx,product/brandlist.aspx,product/proinfolist.aspx,product/addproinfo.aspx');
