-- The site's database (SQLite), created by start.sh when App_Data/portal.db is missing.
create table [type] (id integer primary key, fatid int not null default 0, typename nvarchar(50) not null default '', typeimage nvarchar(200) not null default '', [time] datetime, remark nvarchar(200) not null default '');
create table typeInfo (id integer primary key, typeid int not null default 0, title nvarchar(200) not null default '', nenong ntext not null default '', pritureSrc nvarchar(200) not null default '', zuozeName nvarchar(50) not null default '', Email nvarchar(100) not null default '', dianhua nvarchar(50) not null default '', huifuLiuYan ntext not null default '', time1 datetime, time2 datetime, isok bit not null default 0, clicksum int not null default 0, remark nvarchar(200) not null default '');
create table foolBar (id integer primary key, fooldb1 nvarchar(200) not null default '', fooldb2 nvarchar(200) not null default '', [time] datetime);
create table yc_admin (id integer primary key, name nvarchar(50) not null default '', pwd nvarchar(50) not null default '');
create table menu (id integer primary key, name nvarchar(50) not null default '', link nvarchar(200) not null default '', [time] datetime);

insert into [type] (id, fatid, typename, [time]) values
 (1, 0, '通知公告', '2026-01-01 00:00:00'), (2, 0, '风范先锋', '2026-01-01 00:00:00'),
 (3, 0, '专题片风采', '2026-01-01 00:00:00'), (4, 0, '图片新闻', '2026-01-01 00:00:00'),
 (5, 0, '工作动态', '2026-01-01 00:00:00'), (6, 0, '理论园地', '2026-01-01 00:00:00'),
 (7, 0, '留言板', '2026-01-01 00:00:00'), (8, 0, '案例警示', '2026-01-01 00:00:00'),
 (9, 0, '风范视频', '2026-01-01 00:00:00'), (10, 0, '友情链接', '2026-01-01 00:00:00'),
 (14, 6, '理论文章', '2026-01-01 00:00:00'), (15, 6, '党参论改', '2026-01-01 00:00:00'),
 (16, 6, '与时俱进', '2026-01-01 00:00:00'), (17, 0, '专题新闻', '2026-01-01 00:00:00'),
 (18, 0, '专题工作', '2026-01-01 00:00:00'), (19, 0, '其他文章', '2026-01-01 00:00:00'),
 (34, 0, '网站设置', '2026-01-01 00:00:00'), (35, 3, '专题链接', '2026-01-01 00:00:00');
insert into foolBar (id, fooldb1, fooldb2, [time]) values (1, '主办：公司办公室', '版权所有 © 公司', '2026-01-01 00:00:00');
insert into menu (name, link, [time]) values ('首页', 'index.aspx', '2026-01-01 00:00:00'), ('留言板', 'BelranexFldyList.aspx', '2026-01-01 00:00:01');
insert into yc_admin (name, pwd) values ('admin', 'admin888');
