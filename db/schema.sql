-- 员工工资管理 database schema (SQL Server, T-SQL)
CREATE TABLE dbo.obmerex_Tbumenxinxi (
    obmerex_bumenxinxi_bianhao INT IDENTITY(1,1) PRIMARY KEY,
    obmerex_bumenxinxi_bumen NVARCHAR(50) NOT NULL
);
CREATE TABLE dbo.obmerex_Tyuangongzhiwei (
    obmerex_yuangongzhiwei_bianhao INT IDENTITY(1,1) PRIMARY KEY,
    obmerex_yuangongzhiwei_yuangongzhiwei NVARCHAR(50) NOT NULL,
    obmerex_yuangongzhiwei_suozaibumen NVARCHAR(50) NOT NULL,
    obmerex_yuangongzhiwei_jibengongzi INT NULL
);
CREATE TABLE dbo.obmerex_Tyuangongxinxi (
    obmerex_yuangongxinxi_bianhao INT IDENTITY(1,1) PRIMARY KEY,
    obmerex_yuangongxinxi_yuangongbianhao NVARCHAR(50) NOT NULL,
    obmerex_yuangongxinxi_xingming NVARCHAR(50) NOT NULL,
    obmerex_yuangongxinxi_xingbie NVARCHAR(10) NOT NULL,
    obmerex_yuangongxinxi_nianling INT NULL,
    obmerex_yuangongxinxi_bumen NVARCHAR(50) NOT NULL,
    obmerex_yuangongxinxi_zhiwei NVARCHAR(50) NOT NULL
);
CREATE TABLE dbo.obmerex_Tyonghu (
    obmerex_yonghu_yuangongbianhao NVARCHAR(50) NOT NULL,
    obmerex_yonghu_mima NVARCHAR(100) NOT NULL
);
CREATE TABLE dbo.obmerex_Tquanxian (
    obmerex_quanxian_bianhao INT IDENTITY(1,1) PRIMARY KEY,
    obmerex_quanxian_yuangongzhiwei NVARCHAR(50) NOT NULL,
    obmerex_quanxian_dengji INT NOT NULL
);
CREATE TABLE dbo.obmerex_Tgongzileixing (
    obmerex_gongzileixing_bianhao INT IDENTITY(1,1) PRIMARY KEY,
    obmerex_gongzileixing_zhonglei NVARCHAR(50) NOT NULL,
    obmerex_gongzileixing_zengjian NVARCHAR(10) NOT NULL
);
CREATE TABLE dbo.obmerex_Tjierijiangjin (
    obmerex_jierijiangjin_bianhao INT IDENTITY(1,1) PRIMARY KEY,
    obmerex_jierijiangjin_jieri NVARCHAR(50) NOT NULL,
    obmerex_jierijiangjin_jiangjinshuliang INT NOT NULL
);
CREATE TABLE dbo.obmerex_Tgongzitongji (
    obmerex_gongzitongji_bianhao INT IDENTITY(1,1) PRIMARY KEY,
    obmerex_gongzitongji_shijian DATETIME NOT NULL,
    obmerex_gongzitongji_yuangongbianhao NVARCHAR(50) NOT NULL,
    obmerex_gongzitongji_jibengongzi INT NOT NULL,
    obmerex_gongzitongji_gangweigongzi INT NOT NULL,
    obmerex_gongzitongji_xinjigongzi INT NOT NULL,
    obmerex_gongzitongji_weizhuanjiangjin INT NOT NULL,
    obmerex_gongzitongji_gezhongbutie INT NOT NULL,
    obmerex_gongzitongji_linshibutie INT NOT NULL,
    obmerex_gongzitongji_sanxiangbutie INT NOT NULL,
    obmerex_gongzitongji_zhishifenzibutie INT NOT NULL,
    obmerex_gongzitongji_huibu INT NOT NULL,
    obmerex_gongzitongji_jiaotongfei INT NOT NULL,
    obmerex_gongzitongji_bianyuandiqujintie INT NOT NULL,
    obmerex_gongzitongji_fuweifei INT NOT NULL,
    obmerex_gongzitongji_banzhurenjintie INT NOT NULL,
    obmerex_gongzitongji_dushengzifei INT NOT NULL,
    obmerex_gongzitongji_jierijiangjin INT NOT NULL,
    obmerex_gongzitongji_ticheng INT NOT NULL,
    obmerex_gongzitongji_fangzu INT NOT NULL,
    obmerex_gongzitongji_shiyebaoxiang INT NOT NULL,
    obmerex_gongzitongji_yiliaobaoxiang INT NOT NULL,
    obmerex_gongzitongji_suodesui INT NOT NULL,
    obmerex_gongzitongji_heji INT NOT NULL,
    obmerex_gongzitongji_bumen NVARCHAR(50) NOT NULL,
    obmerex_gongzitongji_bumenjinglishenhe NVARCHAR(10) NOT NULL DEFAULT '未审核',
    obmerex_gongzitongji_zongjinglishenhe NVARCHAR(10) NOT NULL DEFAULT '未审核',
    obmerex_gongzitongji_shifoufafang NVARCHAR(10) NOT NULL DEFAULT '否'
);
INSERT INTO dbo.obmerex_Tgongzileixing(obmerex_gongzileixing_zhonglei,obmerex_gongzileixing_zengjian) VALUES
('岗位工资','增'),('薪级工资','增'),('卫转奖金','增'),('各种补贴','增'),('临时补贴','增'),('三项补贴','增'),
('知识分子补贴','增'),('回补','增'),('交通费','增'),('边远地区津贴','增'),('抚慰费','增'),('班主任津贴','增'),
('独生子费','增'),('提成','增'),('房租','减'),('失业保险','减'),('医疗保险','减'),('所得税','减');
