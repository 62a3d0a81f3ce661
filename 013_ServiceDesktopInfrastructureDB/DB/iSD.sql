-- The plug-in database DB/iSD.db3 (013 iSDDataBase): the build turns this script into out/DB/iSD.db3.
-- Key is the plug-in work item's type full name; ModuleFile is where its DLL lands under out/:
-- Plugins/<last part of the assembly name>/<assembly>.dll for ServiceDesktop.Plugins.*,
-- uuTools/<last part>/<assembly>.dll for the UUTools, and the patch tool's own
-- uuTools/UT20130228000001/ folder (its configuration is that folder's csc/). An empty ModuleFile
-- is a work item of the shell itself.
CREATE TABLE PluginCategories (
    "Key" TEXT PRIMARY KEY,
    Title TEXT NOT NULL,
    "Order" INT NOT NULL
);

CREATE TABLE Plugins (
    "Key" TEXT PRIMARY KEY,
    Title TEXT NOT NULL,
    ModuleFile TEXT NOT NULL,
    Category TEXT,
    Icon TEXT,
    "Order" INT NOT NULL,
    IsRefreshAdmin INT NOT NULL,
    IsNeedLogin INT NOT NULL,
    IsNeedDog INT NOT NULL
);

INSERT INTO PluginCategories VALUES ('Service', '在线服务', 1);
INSERT INTO PluginCategories VALUES ('SelfHelp', '自助服务', 2);
INSERT INTO PluginCategories VALUES ('Tools', '实用工具', 3);

INSERT INTO Plugins VALUES ('ServiceDesktop.Plugins.ICC.ICCPlugin', '在线客服', 'Plugins/ICC/ServiceDesktop.Plugins.ICC.dll', 'Service', '', 1, 0, 1, 1);
INSERT INTO Plugins VALUES ('ServiceDesktop.Plugins.U8QA.U8QAPlugin', '提交问题', 'Plugins/U8QA/ServiceDesktop.Plugins.U8QA.dll', 'Service', '', 2, 1, 1, 1);
INSERT INTO Plugins VALUES ('ServiceDesktop.Plugins.SPQ.SPQPlugin', '我的服务记录', 'Plugins/SPQ/ServiceDesktop.Plugins.SPQ.dll', 'Service', '', 3, 0, 1, 1);
INSERT INTO Plugins VALUES ('ServiceDesktop.Plugins.SPQ.ICCQueryPlugin', 'ICC查询', 'Plugins/SPQ/ServiceDesktop.Plugins.SPQ.dll', 'Service', '', 4, 1, 1, 1);
INSERT INTO Plugins VALUES ('ServiceDesktop.Plugins.SPQ._400QueryPlugin', '400热线查询', 'Plugins/SPQ/ServiceDesktop.Plugins.SPQ.dll', 'Service', '', 5, 0, 1, 1);
INSERT INTO Plugins VALUES ('ServiceDesktop.Infrastructure.Shell.SuggestionWorkItem', '投诉建议', '', 'Service', '', 6, 0, 1, 0);
-- The message box: also invoked by its button in the main window (and by the portal's).
INSERT INTO Plugins VALUES ('ServiceDesktop.Plugins.MsgBox.MsgBoxPlugin', '消息盒子', 'Plugins/MsgBox/ServiceDesktop.Plugins.MsgBox.dll', 'Service', '', 7, 0, 0, 0);
INSERT INTO Plugins VALUES ('ServiceDesktop.Plugins.RegDog.RegDogPlugin', '产品注册', 'Plugins/RegDog/ServiceDesktop.Plugins.RegDog.dll', 'SelfHelp', '', 1, 0, 0, 0);
INSERT INTO Plugins VALUES ('ServiceDesktop.Plugins.RegDog.FindPasswordPlugin', '找回服务识别码密码', 'Plugins/RegDog/ServiceDesktop.Plugins.RegDog.dll', 'SelfHelp', '', 2, 0, 0, 0);
INSERT INTO Plugins VALUES ('ServiceDesktop.Plugins.RegDog.ChangePasswordPlugin', '修改服务识别码密码', 'Plugins/RegDog/ServiceDesktop.Plugins.RegDog.dll', 'SelfHelp', '', 3, 0, 0, 0);
INSERT INTO Plugins VALUES ('UFIDA.SolroVan.SettingPlugin', 'U8补丁更新', 'uuTools/UT20130228000001/UFIDA.SolroVan.dll', 'Tools', '', 1, 0, 0, 0);
INSERT INTO Plugins VALUES ('UFIDA.SolroVan.SpInfoPlugin', '补丁安装信息', 'uuTools/UT20130228000001/UFIDA.SolroVan.dll', 'Tools', '', 2, 0, 0, 0);
INSERT INTO Plugins VALUES ('BrariDor.UUTool.U8SCT.UserUUTool', 'U8账套体检', 'uuTools/U8SCT/BrariDor.UUTool.U8SCT.dll', 'Tools', '', 3, 0, 0, 0);
INSERT INTO Plugins VALUES ('BrariDor.UUTool.U8MaxBillCheck.UserUUTool', '最大单据检测', 'uuTools/U8MaxBillCheck/BrariDor.UUTool.U8MaxBillCheck.dll', 'Tools', '', 4, 0, 0, 0);
INSERT INTO Plugins VALUES ('BrariDor.UUTool.U8Braririx.UserUUTool', 'U8安全防护', 'uuTools/U8Braririx/BrariDor.UUTool.U8Braririx.dll', 'Tools', '', 5, 0, 0, 0);
