-- Schema of the two databases named in src/dbsettings.json (MariaDB, utf8mb4).
-- One table for each class in src/; its primary key is the key that the class's GetModel takes.
-- Loaded by db/setup.sh; it can be loaded again, as it creates only what is missing.

CREATE DATABASE IF NOT EXISTS backend_us CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE DATABASE IF NOT EXISTS backend_ht CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;

-- KnowledgeItemRepository
CREATE TABLE IF NOT EXISTS backend_ht.dm_zsk (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    zsid VARCHAR(64) NOT NULL,
    title VARCHAR(255),
    description TEXT,
    xh INT,
    groupid VARCHAR(255),
    groupname VARCHAR(255),
    code VARCHAR(255),
    badge VARCHAR(255),
    liststyle VARCHAR(255),
    viewimgurl VARCHAR(255),
    keywords VARCHAR(255),
    author VARCHAR(255),
    tags VARCHAR(255),
    tags_id VARCHAR(255),
    tags_pid VARCHAR(255),
    publistime DATETIME,
    xqph VARCHAR(255),
    wzzl DECIMAL(18,4),
    ydsc DECIMAL(18,4),
    sjph INT,
    sfyc TINYINT(1),
    yc_author VARCHAR(255),
    ty TINYINT(1),
    dwid VARCHAR(255),
    bz VARCHAR(255) COMMENT '备注',
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    cjrq DATETIME COMMENT '创建日期',
    cjr VARCHAR(255) COMMENT '创建人',
    cjrid VARCHAR(255) COMMENT '创建人id',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, zsid)
);

-- Dmzskgroup
CREATE TABLE IF NOT EXISTS backend_ht.dm_zsk_group (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    groupid VARCHAR(64) NOT NULL,
    groupname VARCHAR(255),
    totalnum INT,
    groupinfo TEXT,
    bz VARCHAR(255) COMMENT '备注',
    dwid VARCHAR(255),
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    cjrq DATETIME COMMENT '创建日期',
    cjr VARCHAR(255) COMMENT '创建人',
    cjrid VARCHAR(255) COMMENT '创建人id',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, groupid)
);

-- Dmzskinfo
CREATE TABLE IF NOT EXISTS backend_ht.dm_zsk_info (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    sjid VARCHAR(64) NOT NULL,
    zsid VARCHAR(255),
    xh INT,
    infotype VARCHAR(255),
    pinfo TEXT,
    info TEXT,
    bz VARCHAR(255) COMMENT '备注',
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, sjid)
);

-- TagTypeRepository
CREATE TABLE IF NOT EXISTS backend_ht.dm_zsk_tagtype (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    id VARCHAR(64) NOT NULL,
    pid VARCHAR(255),
    mc VARCHAR(255),
    code VARCHAR(255),
    xh INT,
    isLeaf TINYINT(1),
    leve INT,
    src VARCHAR(255),
    ty TINYINT(1),
    bz VARCHAR(255) COMMENT '备注',
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, id)
);

-- Bzdwbm
CREATE TABLE IF NOT EXISTS backend_us.bz_dwbm (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    bmid VARCHAR(64) NOT NULL,
    bmid_f VARCHAR(255),
    bmmc VARCHAR(255),
    bmxx VARCHAR(255),
    ty TINYINT UNSIGNED,
    bz VARCHAR(255) COMMENT '备注',
    hyfl VARCHAR(255),
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    cjrq DATETIME COMMENT '创建日期',
    cjr VARCHAR(255) COMMENT '创建人',
    cjrid VARCHAR(255) COMMENT '创建人id',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, bmid)
);

-- DictionaryCategoryDao
CREATE TABLE IF NOT EXISTS backend_us.bz_sjzd_lb (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    zdlbid VARCHAR(64) NOT NULL,
    yyid VARCHAR(255),
    yymc VARCHAR(255),
    zdlbid_f VARCHAR(255),
    lb VARCHAR(255),
    fzlb VARCHAR(255),
    dm VARCHAR(255),
    mc VARCHAR(255),
    sd TINYINT(1),
    ty TINYINT(1),
    ptzd TINYINT(1),
    yz TINYINT(1),
    bzjb VARCHAR(255),
    sm VARCHAR(255),
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, zdlbid)
);

-- SjzdXmRepository
CREATE TABLE IF NOT EXISTS backend_us.bz_sjzd_xm (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    zdxmid VARCHAR(64) NOT NULL,
    zdlbid VARCHAR(255),
    zdlb VARCHAR(255),
    fzlb VARCHAR(255),
    dm VARCHAR(255),
    mc VARCHAR(255),
    fzdm VARCHAR(255),
    sd TINYINT(1),
    ty TINYINT(1),
    ptzd TINYINT(1),
    bzjb VARCHAR(255),
    xh TINYINT UNSIGNED,
    sm VARCHAR(255),
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (zdxmid, yhid)
);

-- SystemSettingRepository
CREATE TABLE IF NOT EXISTS backend_us.bz_xtsz (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    sjid VARCHAR(64) NOT NULL,
    yyid VARCHAR(255),
    yycx VARCHAR(255),
    dm VARCHAR(255),
    mc VARCHAR(255),
    ty TINYINT(1),
    xs TINYINT(1),
    gd TINYINT(1),
    lx VARCHAR(255),
    dqz VARCHAR(255),
    mrz VARCHAR(255),
    qzfw VARCHAR(255),
    bz VARCHAR(255) COMMENT '备注',
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (sjid, yhid)
);

-- RegionAccess
CREATE TABLE IF NOT EXISTS backend_us.bz_xzdq (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    dqid VARCHAR(64) NOT NULL,
    dqid_f VARCHAR(255),
    bjdm VARCHAR(255),
    dqmc VARCHAR(255),
    pybm VARCHAR(255),
    dqfhmc VARCHAR(255),
    xzjb TINYINT UNSIGNED,
    xzjbmc VARCHAR(255),
    lng VARCHAR(255),
    lat VARCHAR(255),
    ty TINYINT(1),
    bz VARCHAR(255) COMMENT '备注',
    dwid VARCHAR(255),
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, dqid)
);

-- ProductDataAccess
CREATE TABLE IF NOT EXISTS backend_us.dm_yw_cpxx (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    cpid VARCHAR(64) NOT NULL,
    cpmc VARCHAR(255),
    cpsm TEXT,
    cpjg VARCHAR(255),
    yyms TEXT,
    fmimg VARCHAR(255),
    ty TINYINT(1),
    bz VARCHAR(255) COMMENT '备注',
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    cjrq DATETIME COMMENT '创建日期',
    cjr VARCHAR(255) COMMENT '创建人',
    cjrid VARCHAR(255) COMMENT '创建人id',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, cpid)
);

-- YwryDataAccess
CREATE TABLE IF NOT EXISTS backend_us.dm_yw_ywry (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    czyid VARCHAR(64) NOT NULL,
    gdlx VARCHAR(255),
    ty TINYINT UNSIGNED,
    bz VARCHAR(255) COMMENT '备注',
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    cjrq DATETIME COMMENT '创建日期',
    cjr VARCHAR(255) COMMENT '创建人',
    cjrid VARCHAR(255) COMMENT '创建人id',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, czyid)
);

-- WorkRecordDao
CREATE TABLE IF NOT EXISTS backend_us.sj_yw_gdjl (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    gdid VARCHAR(64) NOT NULL,
    gdlx VARCHAR(255),
    dh VARCHAR(255),
    gdrq DATETIME,
    gdtitle VARCHAR(255),
    gdlr TEXT,
    tjyhid VARCHAR(255),
    tjyhmc VARCHAR(255),
    tjdwid VARCHAR(255),
    tjdwmc VARCHAR(255),
    tjr VARCHAR(255),
    tjrid VARCHAR(255),
    gdsl TINYINT(1),
    gdsl_sj DATETIME,
    gdsl_slr VARCHAR(255),
    gdsl_slrid VARCHAR(255),
    gdsl_sljg VARCHAR(255),
    gdsl_sljgsm VARCHAR(255),
    bz VARCHAR(255) COMMENT '备注',
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    cjrq DATETIME COMMENT '创建日期',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, gdid)
);

-- UserRelationDao
CREATE TABLE IF NOT EXISTS backend_us.sj_yw_yhgx (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    sjid VARCHAR(64) NOT NULL,
    dwid VARCHAR(64) NOT NULL,
    gxr VARCHAR(255),
    gxrid VARCHAR(255),
    gxrq DATETIME,
    gxcs TINYINT(1),
    gxcs_jg VARCHAR(255),
    gxsm VARCHAR(255),
    bz VARCHAR(255) COMMENT '备注',
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    cjrq DATETIME COMMENT '创建日期',
    cjr VARCHAR(255) COMMENT '创建人',
    cjrid VARCHAR(255) COMMENT '创建人id',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, sjid, dwid)
);

-- UserInfoSql
CREATE TABLE IF NOT EXISTS backend_us.sj_yw_yhxx (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    dwid VARCHAR(64) NOT NULL,
    sjly VARCHAR(255),
    dwmc VARCHAR(255),
    txdz VARCHAR(255),
    dwlb VARCHAR(255),
    ywlx VARCHAR(255),
    gzznum INT,
    lxr VARCHAR(255),
    lxr_dh VARCHAR(255),
    dqid VARCHAR(255),
    bz VARCHAR(255) COMMENT '备注',
    ty TINYINT(1),
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    cjrq DATETIME COMMENT '创建日期',
    cjr VARCHAR(255) COMMENT '创建人',
    cjrid VARCHAR(255) COMMENT '创建人id',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, dwid)
);

-- UserProductDao
CREATE TABLE IF NOT EXISTS backend_us.sj_yw_yhxx_cp (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    dwid VARCHAR(64) NOT NULL,
    cpid VARCHAR(64) NOT NULL,
    cpmc VARCHAR(255),
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, dwid, cpid)
);

-- SjYwYhxxYwxxRepository
CREATE TABLE IF NOT EXISTS backend_us.sj_yw_yhxx_ywxx (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    sjid VARCHAR(64) NOT NULL,
    xh INT,
    sjlb VARCHAR(255),
    v1 VARCHAR(255),
    v2 VARCHAR(255),
    v3 VARCHAR(255),
    ty TINYINT(1),
    bz VARCHAR(255) COMMENT '备注',
    sm VARCHAR(255),
    dwid VARCHAR(255),
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    cjr VARCHAR(255) COMMENT '创建人',
    cjrid VARCHAR(255) COMMENT '创建人id',
    cjrq DATETIME COMMENT '创建日期',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, sjid)
);

-- UserRegistrationRecordRepository
CREATE TABLE IF NOT EXISTS backend_us.sj_yw_yhzcjl (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    zcid VARCHAR(64) NOT NULL,
    zcrq DATETIME,
    zcr VARCHAR(255),
    zcrid VARCHAR(255),
    zcyhid VARCHAR(255),
    y_xlh VARCHAR(255),
    x_xlh VARCHAR(255),
    bz VARCHAR(255) COMMENT '备注',
    dwid VARCHAR(255),
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, zcid)
);

-- YybbglDataAccess
CREATE TABLE IF NOT EXISTS backend_us.sj_yw_yybbgl (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    sjid VARCHAR(64) NOT NULL,
    cpid VARCHAR(255),
    cpmc VARCHAR(255),
    wjfl VARCHAR(255),
    wjflxh INT,
    wjdx VARCHAR(255),
    scrq DATETIME,
    scr VARCHAR(255),
    wjdz VARCHAR(255),
    wjtitle VARCHAR(255),
    wjsm TEXT,
    yxq DATETIME,
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, sjid)
);

-- SjYwYyxzjlDataAccess
CREATE TABLE IF NOT EXISTS backend_us.sj_yw_yyxzjl (
    yhid VARCHAR(64) NOT NULL COMMENT '用户id',
    xzid VARCHAR(64) NOT NULL,
    sjid VARCHAR(255),
    xzrq DATETIME,
    xzr VARCHAR(255),
    xzrid VARCHAR(255),
    bz VARCHAR(255) COMMENT '备注',
    zt TINYINT UNSIGNED COMMENT '状态:0 有效,1 已删除',
    last_modified DATETIME COMMENT '最后修改时间',
    PRIMARY KEY (yhid, xzid)
);
