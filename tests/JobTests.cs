/*
 * Runs each data-access class against the database named in dbsettings.json. For each table, a
 * Table<T> holds the table name, one column name, the key columns and delegates to the static
 * methods of its class; two facts then call Records and Log on it. Three more facts write rows
 * under yhid 000000 with fresh Guid ids and read them back. They check region trees, direct
 * sub-regions and an operator's work-order types. Parallel runs are turned off for the whole
 * assembly, so the facts run one at a time against the shared database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DbSql.Tests
{
    /// <summary>
    /// The jobs of the 19 classes, on the database of the shipped settings
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Each key delegate passes the k array on by position, so Keys must list the columns in
        /// the parameter order of GetModel, Exists and Delete. Add, GetModelFilter, Update,
        /// InsertUpdateSqlForValue and RzWrite are given as method groups, so their signatures must
        /// fit the delegate types of Table&lt;T&gt;, or this initializer does not compile. Every
        /// Field named in this file is a string property of its entity.
        /// </summary>
        private static readonly Table<db.bz_dwbm> BzdwbmTable = new Table<db.bz_dwbm>
        {
            Name = "bz_dwbm", Field = "bmmc", Keys = new[] { "yhid", "bmid" },
            Add = Bzdwbm.Add, Get = k => Bzdwbm.GetModel(k[0], k[1]), Exists = k => Bzdwbm.Exists(k[0], k[1]),
            Filter = Bzdwbm.GetModelFilter, Update = Bzdwbm.Update, InsertUpdate = Bzdwbm.InsertUpdateSqlForValue,
            Delete = k => Bzdwbm.Delete(k[0], k[1]), RzWrite = Bzdwbm.RzWrite
        };

        /// <summary>
        /// Records and Log are shared by all tables. Each table gets its own pair of facts, and the
        /// display name shows which class a result belongs to.
        /// </summary>
        [Fact(DisplayName = "Bzdwbm records")]
        public void BzdwbmRecords() => BzdwbmTable.Records();

        [Fact(DisplayName = "Bzdwbm log")]
        public void BzdwbmLog() => BzdwbmTable.Log();

        /// <summary>
        /// Pairs the table bz_sjzd_lb with the entity DictionaryCategory and the class
        /// DictionaryCategoryDao. Nothing else in this file ties the three together.
        /// </summary>
        private static readonly Table<db.DictionaryCategory> DictionaryCategoryDaoTable = new Table<db.DictionaryCategory>
        {
            Name = "bz_sjzd_lb", Field = "lb", Keys = new[] { "yhid", "zdlbid" },
            Add = DictionaryCategoryDao.Add, Get = k => DictionaryCategoryDao.GetModel(k[0], k[1]), Exists = k => DictionaryCategoryDao.Exists(k[0], k[1]),
            Filter = DictionaryCategoryDao.GetModelFilter, Update = DictionaryCategoryDao.Update, InsertUpdate = DictionaryCategoryDao.InsertUpdateSqlForValue,
            Delete = k => DictionaryCategoryDao.Delete(k[0], k[1]), RzWrite = DictionaryCategoryDao.RzWrite
        };

        [Fact(DisplayName = "DictionaryCategoryDao records")]
        public void DictionaryCategoryDaoRecords() => DictionaryCategoryDaoTable.Records();

        [Fact(DisplayName = "DictionaryCategoryDao log")]
        public void DictionaryCategoryDaoLog() => DictionaryCategoryDaoTable.Log();

        /// <summary>
        /// Here the entity class has the same name as the table, dm_zsk_group. The keys are yhid
        /// plus groupid.
        /// </summary>
        private static readonly Table<db.dm_zsk_group> DmzskgroupTable = new Table<db.dm_zsk_group>
        {
            Name = "dm_zsk_group", Field = "groupname", Keys = new[] { "yhid", "groupid" },
            Add = Dmzskgroup.Add, Get = k => Dmzskgroup.GetModel(k[0], k[1]), Exists = k => Dmzskgroup.Exists(k[0], k[1]),
            Filter = Dmzskgroup.GetModelFilter, Update = Dmzskgroup.Update, InsertUpdate = Dmzskgroup.InsertUpdateSqlForValue,
            Delete = k => Dmzskgroup.Delete(k[0], k[1]), RzWrite = Dmzskgroup.RzWrite
        };

        [Fact(DisplayName = "Dmzskgroup records")]
        public void DmzskgroupRecords() => DmzskgroupTable.Records();

        [Fact(DisplayName = "Dmzskgroup log")]
        public void DmzskgroupLog() => DmzskgroupTable.Log();

        /// <summary>
        /// The second key is sjid, not zsid, even though dm_zsk_info also has a zsid column. info
        /// is the Field.
        /// </summary>
        private static readonly Table<db.dm_zsk_info> DmzskinfoTable = new Table<db.dm_zsk_info>
        {
            Name = "dm_zsk_info", Field = "info", Keys = new[] { "yhid", "sjid" },
            Add = Dmzskinfo.Add, Get = k => Dmzskinfo.GetModel(k[0], k[1]), Exists = k => Dmzskinfo.Exists(k[0], k[1]),
            Filter = Dmzskinfo.GetModelFilter, Update = Dmzskinfo.Update, InsertUpdate = Dmzskinfo.InsertUpdateSqlForValue,
            Delete = k => Dmzskinfo.Delete(k[0], k[1]), RzWrite = Dmzskinfo.RzWrite
        };

        [Fact(DisplayName = "Dmzskinfo records")]
        public void DmzskinfoRecords() => DmzskinfoTable.Records();

        [Fact(DisplayName = "Dmzskinfo log")]
        public void DmzskinfoLog() => DmzskinfoTable.Log();

        /// <summary>
        /// Pairs the table dm_zsk with the entity KnowledgeItem. zsid is the second key, and title
        /// is the Field.
        /// </summary>
        private static readonly Table<db.KnowledgeItem> KnowledgeItemRepositoryTable = new Table<db.KnowledgeItem>
        {
            Name = "dm_zsk", Field = "title", Keys = new[] { "yhid", "zsid" },
            Add = KnowledgeItemRepository.Add, Get = k => KnowledgeItemRepository.GetModel(k[0], k[1]), Exists = k => KnowledgeItemRepository.Exists(k[0], k[1]),
            Filter = KnowledgeItemRepository.GetModelFilter, Update = KnowledgeItemRepository.Update, InsertUpdate = KnowledgeItemRepository.InsertUpdateSqlForValue,
            Delete = k => KnowledgeItemRepository.Delete(k[0], k[1]), RzWrite = KnowledgeItemRepository.RzWrite
        };

        [Fact(DisplayName = "KnowledgeItemRepository records")]
        public void KnowledgeItemRepositoryRecords() => KnowledgeItemRepositoryTable.Records();

        [Fact(DisplayName = "KnowledgeItemRepository log")]
        public void KnowledgeItemRepositoryLog() => KnowledgeItemRepositoryTable.Log();

        /// <summary>
        /// Pairs the table dm_yw_cpxx with the entity ProductRecord. cpid is the second key, and
        /// cpmc is the Field; UserProductDao below uses the same column name for sj_yw_yhxx_cp.
        /// </summary>
        private static readonly Table<db.ProductRecord> ProductDataAccessTable = new Table<db.ProductRecord>
        {
            Name = "dm_yw_cpxx", Field = "cpmc", Keys = new[] { "yhid", "cpid" },
            Add = ProductDataAccess.Add, Get = k => ProductDataAccess.GetModel(k[0], k[1]), Exists = k => ProductDataAccess.Exists(k[0], k[1]),
            Filter = ProductDataAccess.GetModelFilter, Update = ProductDataAccess.Update, InsertUpdate = ProductDataAccess.InsertUpdateSqlForValue,
            Delete = k => ProductDataAccess.Delete(k[0], k[1]), RzWrite = ProductDataAccess.RzWrite
        };

        [Fact(DisplayName = "ProductDataAccess records")]
        public void ProductDataAccessRecords() => ProductDataAccessTable.Records();

        [Fact(DisplayName = "ProductDataAccess log")]
        public void ProductDataAccessLog() => ProductDataAccessTable.Log();

        /// <summary>
        /// bz_xzdq is also the table behind the region-tree and sub-region facts. Here it gets the
        /// shared checks, keyed by yhid plus dqid, with dqmc as Field.
        /// </summary>
        private static readonly Table<db.bz_xzdq> RegionAccessTable = new Table<db.bz_xzdq>
        {
            Name = "bz_xzdq", Field = "dqmc", Keys = new[] { "yhid", "dqid" },
            Add = RegionAccess.Add, Get = k => RegionAccess.GetModel(k[0], k[1]), Exists = k => RegionAccess.Exists(k[0], k[1]),
            Filter = RegionAccess.GetModelFilter, Update = RegionAccess.Update, InsertUpdate = RegionAccess.InsertUpdateSqlForValue,
            Delete = k => RegionAccess.Delete(k[0], k[1]), RzWrite = RegionAccess.RzWrite
        };

        [Fact(DisplayName = "RegionAccess records")]
        public void RegionAccessRecords() => RegionAccessTable.Records();

        [Fact(DisplayName = "RegionAccess log")]
        public void RegionAccessLog() => RegionAccessTable.Log();

        /// <summary>
        /// Pairs the table sj_yw_yhxx_ywxx with the entity YhxxRecord. sjid is the second key, and
        /// sm is the Field.
        /// </summary>
        private static readonly Table<db.YhxxRecord> SjYwYhxxYwxxRepositoryTable = new Table<db.YhxxRecord>
        {
            Name = "sj_yw_yhxx_ywxx", Field = "sm", Keys = new[] { "yhid", "sjid" },
            Add = SjYwYhxxYwxxRepository.Add, Get = k => SjYwYhxxYwxxRepository.GetModel(k[0], k[1]), Exists = k => SjYwYhxxYwxxRepository.Exists(k[0], k[1]),
            Filter = SjYwYhxxYwxxRepository.GetModelFilter, Update = SjYwYhxxYwxxRepository.Update, InsertUpdate = SjYwYhxxYwxxRepository.InsertUpdateSqlForValue,
            Delete = k => SjYwYhxxYwxxRepository.Delete(k[0], k[1]), RzWrite = SjYwYhxxYwxxRepository.RzWrite
        };

        [Fact(DisplayName = "SjYwYhxxYwxxRepository records")]
        public void SjYwYhxxYwxxRepositoryRecords() => SjYwYhxxYwxxRepositoryTable.Records();

        [Fact(DisplayName = "SjYwYhxxYwxxRepository log")]
        public void SjYwYhxxYwxxRepositoryLog() => SjYwYhxxYwxxRepositoryTable.Log();

        /// <summary>
        /// The entity class has the same name as its table. xzid is the second key, and xzr is the
        /// Field.
        /// </summary>
        private static readonly Table<db.sj_yw_yyxzjl> SjYwYyxzjlDataAccessTable = new Table<db.sj_yw_yyxzjl>
        {
            Name = "sj_yw_yyxzjl", Field = "xzr", Keys = new[] { "yhid", "xzid" },
            Add = SjYwYyxzjlDataAccess.Add, Get = k => SjYwYyxzjlDataAccess.GetModel(k[0], k[1]), Exists = k => SjYwYyxzjlDataAccess.Exists(k[0], k[1]),
            Filter = SjYwYyxzjlDataAccess.GetModelFilter, Update = SjYwYyxzjlDataAccess.Update, InsertUpdate = SjYwYyxzjlDataAccess.InsertUpdateSqlForValue,
            Delete = k => SjYwYyxzjlDataAccess.Delete(k[0], k[1]), RzWrite = SjYwYyxzjlDataAccess.RzWrite
        };

        [Fact(DisplayName = "SjYwYyxzjlDataAccess records")]
        public void SjYwYyxzjlDataAccessRecords() => SjYwYyxzjlDataAccessTable.Records();

        [Fact(DisplayName = "SjYwYyxzjlDataAccess log")]
        public void SjYwYyxzjlDataAccessLog() => SjYwYyxzjlDataAccessTable.Log();

        /// <summary>
        /// Keys put zdxmid before yhid, so k[0] holds the zdxmid and goes to the first parameter of
        /// GetModel, Exists and Delete. Swapping the order here but not in those methods would send
        /// each value to the other parameter.
        /// </summary>
        private static readonly Table<db.DictionaryItem> SjzdXmRepositoryTable = new Table<db.DictionaryItem>
        {
            Name = "bz_sjzd_xm", Field = "mc", Keys = new[] { "zdxmid", "yhid" },
            Add = SjzdXmRepository.Add, Get = k => SjzdXmRepository.GetModel(k[0], k[1]), Exists = k => SjzdXmRepository.Exists(k[0], k[1]),
            Filter = SjzdXmRepository.GetModelFilter, Update = SjzdXmRepository.Update, InsertUpdate = SjzdXmRepository.InsertUpdateSqlForValue,
            Delete = k => SjzdXmRepository.Delete(k[0], k[1]), RzWrite = SjzdXmRepository.RzWrite
        };

        [Fact(DisplayName = "SjzdXmRepository records")]
        public void SjzdXmRepositoryRecords() => SjzdXmRepositoryTable.Records();

        [Fact(DisplayName = "SjzdXmRepository log")]
        public void SjzdXmRepositoryLog() => SjzdXmRepositoryTable.Log();

        /// <summary>
        /// Uses the same reversed order as the dictionary items: sjid first, yhid second, with mc
        /// as Field.
        /// </summary>
        private static readonly Table<db.SystemSetting> SystemSettingRepositoryTable = new Table<db.SystemSetting>
        {
            Name = "bz_xtsz", Field = "mc", Keys = new[] { "sjid", "yhid" },
            Add = SystemSettingRepository.Add, Get = k => SystemSettingRepository.GetModel(k[0], k[1]), Exists = k => SystemSettingRepository.Exists(k[0], k[1]),
            Filter = SystemSettingRepository.GetModelFilter, Update = SystemSettingRepository.Update, InsertUpdate = SystemSettingRepository.InsertUpdateSqlForValue,
            Delete = k => SystemSettingRepository.Delete(k[0], k[1]), RzWrite = SystemSettingRepository.RzWrite
        };

        [Fact(DisplayName = "SystemSettingRepository records")]
        public void SystemSettingRepositoryRecords() => SystemSettingRepositoryTable.Records();

        [Fact(DisplayName = "SystemSettingRepository log")]
        public void SystemSettingRepositoryLog() => SystemSettingRepositoryTable.Log();

        /// <summary>
        /// The second key of dm_zsk_tagtype is id. mc is the Field, the same column name the
        /// dictionary and setting tables use.
        /// </summary>
        private static readonly Table<db.dm_zsk_tagtype> TagTypeRepositoryTable = new Table<db.dm_zsk_tagtype>
        {
            Name = "dm_zsk_tagtype", Field = "mc", Keys = new[] { "yhid", "id" },
            Add = TagTypeRepository.Add, Get = k => TagTypeRepository.GetModel(k[0], k[1]), Exists = k => TagTypeRepository.Exists(k[0], k[1]),
            Filter = TagTypeRepository.GetModelFilter, Update = TagTypeRepository.Update, InsertUpdate = TagTypeRepository.InsertUpdateSqlForValue,
            Delete = k => TagTypeRepository.Delete(k[0], k[1]), RzWrite = TagTypeRepository.RzWrite
        };

        [Fact(DisplayName = "TagTypeRepository records")]
        public void TagTypeRepositoryRecords() => TagTypeRepositoryTable.Records();

        [Fact(DisplayName = "TagTypeRepository log")]
        public void TagTypeRepositoryLog() => TagTypeRepositoryTable.Log();

        /// <summary>
        /// sj_yw_yhxx is keyed by yhid plus dwid, and dwmc is the Field.
        /// </summary>
        private static readonly Table<db.sj_yw_yhxx> UserInfoSqlTable = new Table<db.sj_yw_yhxx>
        {
            Name = "sj_yw_yhxx", Field = "dwmc", Keys = new[] { "yhid", "dwid" },
            Add = UserInfoSql.Add, Get = k => UserInfoSql.GetModel(k[0], k[1]), Exists = k => UserInfoSql.Exists(k[0], k[1]),
            Filter = UserInfoSql.GetModelFilter, Update = UserInfoSql.Update, InsertUpdate = UserInfoSql.InsertUpdateSqlForValue,
            Delete = k => UserInfoSql.Delete(k[0], k[1]), RzWrite = UserInfoSql.RzWrite
        };

        [Fact(DisplayName = "UserInfoSql records")]
        public void UserInfoSqlRecords() => UserInfoSqlTable.Records();

        [Fact(DisplayName = "UserInfoSql log")]
        public void UserInfoSqlLog() => UserInfoSqlTable.Log();

        /// <summary>
        /// This table has three keys, so each key delegate reads k[0] to k[2] and passes all three
        /// in the order yhid, dwid, cpid.
        /// </summary>
        private static readonly Table<db.UserProduct> UserProductDaoTable = new Table<db.UserProduct>
        {
            Name = "sj_yw_yhxx_cp", Field = "cpmc", Keys = new[] { "yhid", "dwid", "cpid" },
            Add = UserProductDao.Add, Get = k => UserProductDao.GetModel(k[0], k[1], k[2]), Exists = k => UserProductDao.Exists(k[0], k[1], k[2]),
            Filter = UserProductDao.GetModelFilter, Update = UserProductDao.Update, InsertUpdate = UserProductDao.InsertUpdateSqlForValue,
            Delete = k => UserProductDao.Delete(k[0], k[1], k[2]), RzWrite = UserProductDao.RzWrite
        };

        [Fact(DisplayName = "UserProductDao records")]
        public void UserProductDaoRecords() => UserProductDaoTable.Records();

        [Fact(DisplayName = "UserProductDao log")]
        public void UserProductDaoLog() => UserProductDaoTable.Log();

        /// <summary>
        /// Pairs the table sj_yw_yhzcjl with the entity UserRegistrationRecord. zcid is the second
        /// key, and zcr is the Field.
        /// </summary>
        private static readonly Table<db.UserRegistrationRecord> UserRegistrationRecordRepositoryTable = new Table<db.UserRegistrationRecord>
        {
            Name = "sj_yw_yhzcjl", Field = "zcr", Keys = new[] { "yhid", "zcid" },
            Add = UserRegistrationRecordRepository.Add, Get = k => UserRegistrationRecordRepository.GetModel(k[0], k[1]), Exists = k => UserRegistrationRecordRepository.Exists(k[0], k[1]),
            Filter = UserRegistrationRecordRepository.GetModelFilter, Update = UserRegistrationRecordRepository.Update, InsertUpdate = UserRegistrationRecordRepository.InsertUpdateSqlForValue,
            Delete = k => UserRegistrationRecordRepository.Delete(k[0], k[1]), RzWrite = UserRegistrationRecordRepository.RzWrite
        };

        [Fact(DisplayName = "UserRegistrationRecordRepository records")]
        public void UserRegistrationRecordRepositoryRecords() => UserRegistrationRecordRepositoryTable.Records();

        [Fact(DisplayName = "UserRegistrationRecordRepository log")]
        public void UserRegistrationRecordRepositoryLog() => UserRegistrationRecordRepositoryTable.Log();

        /// <summary>
        /// The other three-key table: yhid, sjid and dwid go to k[0], k[1] and k[2] in the calls
        /// below.
        /// </summary>
        private static readonly Table<db.sj_yw_yhgx> UserRelationDaoTable = new Table<db.sj_yw_yhgx>
        {
            Name = "sj_yw_yhgx", Field = "gxr", Keys = new[] { "yhid", "sjid", "dwid" },
            Add = UserRelationDao.Add, Get = k => UserRelationDao.GetModel(k[0], k[1], k[2]), Exists = k => UserRelationDao.Exists(k[0], k[1], k[2]),
            Filter = UserRelationDao.GetModelFilter, Update = UserRelationDao.Update, InsertUpdate = UserRelationDao.InsertUpdateSqlForValue,
            Delete = k => UserRelationDao.Delete(k[0], k[1], k[2]), RzWrite = UserRelationDao.RzWrite
        };

        [Fact(DisplayName = "UserRelationDao records")]
        public void UserRelationDaoRecords() => UserRelationDaoTable.Records();

        [Fact(DisplayName = "UserRelationDao log")]
        public void UserRelationDaoLog() => UserRelationDaoTable.Log();

        /// <summary>
        /// sj_yw_gdjl uses gdid as its second key and gdtitle as its Field.
        /// </summary>
        private static readonly Table<db.WorkRecord> WorkRecordDaoTable = new Table<db.WorkRecord>
        {
            Name = "sj_yw_gdjl", Field = "gdtitle", Keys = new[] { "yhid", "gdid" },
            Add = WorkRecordDao.Add, Get = k => WorkRecordDao.GetModel(k[0], k[1]), Exists = k => WorkRecordDao.Exists(k[0], k[1]),
            Filter = WorkRecordDao.GetModelFilter, Update = WorkRecordDao.Update, InsertUpdate = WorkRecordDao.InsertUpdateSqlForValue,
            Delete = k => WorkRecordDao.Delete(k[0], k[1]), RzWrite = WorkRecordDao.RzWrite
        };

        [Fact(DisplayName = "WorkRecordDao records")]
        public void WorkRecordDaoRecords() => WorkRecordDaoTable.Records();

        [Fact(DisplayName = "WorkRecordDao log")]
        public void WorkRecordDaoLog() => WorkRecordDaoTable.Log();

        /// <summary>
        /// Keyed by yhid plus czyid. gdlx is the Field; it is the same value that czyGdfl returns
        /// in the operator fact below.
        /// </summary>
        private static readonly Table<db.YwryRecord> YwryDataAccessTable = new Table<db.YwryRecord>
        {
            Name = "dm_yw_ywry", Field = "gdlx", Keys = new[] { "yhid", "czyid" },
            Add = YwryDataAccess.Add, Get = k => YwryDataAccess.GetModel(k[0], k[1]), Exists = k => YwryDataAccess.Exists(k[0], k[1]),
            Filter = YwryDataAccess.GetModelFilter, Update = YwryDataAccess.Update, InsertUpdate = YwryDataAccess.InsertUpdateSqlForValue,
            Delete = k => YwryDataAccess.Delete(k[0], k[1]), RzWrite = YwryDataAccess.RzWrite
        };

        [Fact(DisplayName = "YwryDataAccess records")]
        public void YwryDataAccessRecords() => YwryDataAccessTable.Records();

        [Fact(DisplayName = "YwryDataAccess log")]
        public void YwryDataAccessLog() => YwryDataAccessTable.Log();

        /// <summary>
        /// The only entity taken from CoreModels rather than db. sj_yw_yybbgl is keyed by yhid plus
        /// sjid, with wjtitle as Field.
        /// </summary>
        private static readonly Table<CoreModels.YybbglModel> YybbglDataAccessTable = new Table<CoreModels.YybbglModel>
        {
            Name = "sj_yw_yybbgl", Field = "wjtitle", Keys = new[] { "yhid", "sjid" },
            Add = YybbglDataAccess.Add, Get = k => YybbglDataAccess.GetModel(k[0], k[1]), Exists = k => YybbglDataAccess.Exists(k[0], k[1]),
            Filter = YybbglDataAccess.GetModelFilter, Update = YybbglDataAccess.Update, InsertUpdate = YybbglDataAccess.InsertUpdateSqlForValue,
            Delete = k => YybbglDataAccess.Delete(k[0], k[1]), RzWrite = YybbglDataAccess.RzWrite
        };

        [Fact(DisplayName = "YybbglDataAccess records")]
        public void YybbglDataAccessRecords() => YybbglDataAccessTable.Records();

        [Fact(DisplayName = "YybbglDataAccess log")]
        public void YybbglDataAccessLog() => YybbglDataAccessTable.Log();

        [Fact(DisplayName = "Region tree")]
        public void RegionTree()
        {
            // New 32-character ids keep this run's root, city and county apart from rows left by
            // earlier runs.
            string root = Guid.NewGuid().ToString("N"), city = Guid.NewGuid().ToString("N"), county = Guid.NewGuid().ToString("N");
            // Builds a three-level chain with one Add call. The root has parent "0" and level 2,
            // the city points at the root with level 3, and the county points at the city with
            // level 4.
            RegionAccess.Add(new List<db.bz_xzdq> { Region(root, "0", 2, "省"), Region(city, root, 3, "市"), Region(county, city, 4, "县") });

            // The arguments match the parent, level and yhid the root was stored with. Other
            // top-level regions may already be stored, so Single picks out this run's root by key.
            JToken node = RegionAccess.LoadRegionTree("0", 2, "000000").Single(n => (string)n["key"] == root);
            // Compares the root without its children entry. key and value both hold dqid, title
            // and label both hold dqmc, and xzjb is expected as the string "2".
            Assert.Equal(new JObject { ["key"] = root, ["dqid_f"] = "0", ["xzjb"] = "2", ["title"] = "省", ["value"] = root, ["label"] = "省" }, new JObject(((JObject)node).Properties().Where(p => p.Name != "children")));
            // Assert.Single fails unless there is exactly one child, so each step checks a single
            // branch from root to city to county.
            node = Assert.Single(node["children"]);
            Assert.Equal(city, (string)node["key"]);
            node = Assert.Single(node["children"]);
            Assert.Equal(county, (string)node["key"]);
            // The county has no children, yet its node must still carry a children entry: empty,
            // not missing.
            Assert.Empty(node["children"]);
        }

        [Fact(DisplayName = "Sub-regions")]
        public void SubRegions()
        {
            string root = Guid.NewGuid().ToString("N"), city = Guid.NewGuid().ToString("N");
            // Only two levels this time: the root at level 2 and the city under it.
            RegionAccess.Add(new List<db.bz_xzdq> { Region(root, "0", 2, "省"), Region(city, root, 3, "市") });

            // xzdqListLoad(root) must return exactly one node, the root's direct child.
            JToken node = Assert.Single(RegionAccess.xzdqListLoad(root));
            // The node has the same shape as in the tree, minus children. Here xzjb is expected as
            // the number 3, not a string.
            Assert.Equal(new JObject { ["key"] = city, ["dqid_f"] = root, ["xzjb"] = 3, ["title"] = "市", ["value"] = city, ["label"] = "市" }, node);
        }

        [Fact(DisplayName = "Operator work-order types")]
        public void OperatorWorkOrderTypes()
        {
            string czyid = Guid.NewGuid().ToString("N");
            // Stores one operator row under yhid 000000 with a comma-joined gdlx value.
            YwryDataAccess.Add(new db.YwryRecord { yhid = "000000", czyid = czyid, gdlx = "维修,安装", zt = 0 });

            // czyGdfl takes only the czyid and returns gdlx as stored. For an id with no row, it
            // returns an empty string, not null.
            Assert.Equal("维修,安装", YwryDataAccess.czyGdfl(czyid));
            Assert.Equal("", YwryDataAccess.czyGdfl(Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// Every test region gets yhid 000000 and zt 0; that yhid is also the one LoadRegionTree is
        /// given above.
        /// </summary>
        private static db.bz_xzdq Region(string dqid, string dqid_f, byte xzjb, string dqmc)
        {
            return new db.bz_xzdq { yhid = "000000", dqid = dqid, dqid_f = dqid_f, xzjb = xzjb, dqmc = dqmc, zt = 0 };
        }
    }
}
