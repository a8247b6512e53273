-- The site's database (SQLite, behind the OleDb stand-in); the start makes hyxx.db from this file.
create table book (id integer primary key autoincrement, title text, neirong text, huifu text, sh text, biaoshi text, biaoshi2 text);
create table city (id integer primary key autoincrement, city text);
create table dlei (id integer primary key autoincrement, dalei text);
create table jb (id integer primary key autoincrement, title text, biaoshi text, name text, neirong text);
create table jyxxb (id integer primary key autoincrement, title text, dlei text, xlei text, tj text, tjsj text, img text, neirong text, gjz text, miaoshu text, lianxiren text, lianxitel text, shouji text, msn text, qq text, email text, city text, adress text, guoqi text, ip text, biaoshi text, sh text);
create table logadmin (id integer primary key autoincrement, name text, password text);
create table tb (id integer primary key autoincrement, title text, neirong text);
create table tjwz (id integer primary key autoincrement, title text, strurl text, leib text, dizhi text, jianjie text, sh text, biaoshi text);
create table tl (id integer primary key autoincrement, leib text);
create table userlog (id integer primary key autoincrement, username text, userpwd text, email text, vip text, sd text, city text, address text, jianjie text, name text, sex text, tel text, shouj text, qq text, msn text, beizhu text);
create table xlei (id integer primary key autoincrement, xiaolei text, biaoshi text);

insert into logadmin (name, password) values ('admin', 'admin888');
insert into dlei (dalei) values ('房产'), ('招聘'), ('二手');
insert into xlei (xiaolei, biaoshi) values ('出租', '1'), ('出售', '1'), ('全职', '2'), ('兼职', '2'), ('电脑', '3'), ('家具', '3');
insert into city (city) values ('北京'), ('上海'), ('广州');
insert into tl (leib) values ('新闻'), ('购物'), ('娱乐');
insert into tb (id, title, neirong) values (9, '邮件内容', '<p>你好，欢迎光临本站。</p>');
