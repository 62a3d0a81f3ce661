/*
 * Turns the coded patch fields into display text. Most methods take pipe-separated codes and run a
 * fixed chain of String.Replace calls that turn each code into its label and each pipe into
 * spaces. SpStateShow matches a single code exactly, and ModulesShow maps module codes through
 * UfProductInfo for a given product and version. Each method rethrows a failure, such as a null
 * argument, as a plain Exception with its own prefix and the original message.
 */
namespace UFIDA.SolroVan.CommonLib
{
    using System;
    using System.Xml;

    public class ShowSpInfo
    {
        public string ModulesShow(string modulesString, string product, string version)
        {
            try
            {
                // Module codes are lowercased before lookup, so the standardcode values must be
                // lowercase to match.
                modulesString = modulesString.ToLower();
                string[] strArray = modulesString.Split(new char[] { '|' });
                string str = "";
                int length = strArray.Length;
                if (length > 0)
                {
                    string str2 = product.Trim();
                    string str3 = version.Trim();
                    XmlDocument document = new XmlDocument();
                    document.Load(ConfigFiles.UfProductInfo);
                    for (int i = 0; i < length; i++)
                    {
                        XmlElement element = (XmlElement) document.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='" + str2 + "']/version[@value='" + str3 + "']/reference/coderef[@standardcode='" + strArray[i] + "']");
                        if (element != null)
                        {
                            // A code with no coderef entry is kept as its lowercased self.
                            strArray[i] = element.Attributes.GetNamedItem("setupdisplay").Value.Trim();
                        }
                        // Duplicates are dropped by a substring test: gl|gl gives gl, and a name
                        // already contained in the text, such as ab after abc, is skipped too. An
                        // empty input gives one empty element, which IndexOf finds at 0, so the
                        // result is empty.
                        if (str.IndexOf(strArray[i]) < 0)
                        {
                            str = str + " " + strArray[i];
                        }
                    }
                }
                return str.Trim();
            }
            catch (Exception exception)
            {
                throw new Exception("根据产品和版本号，取得各个模块的显示值的过程中出现异常->" + exception.Message);
            }
        }

        public string SiteShow(string mySite)
        {
            try
            {
                // Each digit is replaced wherever it occurs, so 1|3 becomes the first label, two
                // spaces and the third label. The labels contain no digits or pipes, so later
                // replacements do not touch them.
                mySite = mySite.Replace("1", "客户端 ");
                mySite = mySite.Replace("2", "数据库服务器 ");
                mySite = mySite.Replace("3", "应用服务器 ");
                mySite = mySite.Replace("|", "  ");
                return mySite;
            }
            catch (Exception exception)
            {
                throw new Exception("显示安装位置的过程中出现异常->" + exception.Message);
            }
        }

        public string LanguageShow(string myLang)
        {
            try
            {
                // Lowercasing first lets ZH-CN or En-US match the lowercase codes.
                myLang = myLang.ToLower();
                myLang = myLang.Replace("zh-cn", "简体中文");
                myLang = myLang.Replace("zh-tw", "繁体中文");
                myLang = myLang.Replace("en-us", "英文");
                myLang = myLang.Replace("|", " ");
                return myLang;
            }
            catch (Exception exception)
            {
                throw new Exception("显示补丁支持语言的过程中出现异常->" + exception.Message);
            }
        }

        public string SpTypeShow(string myCatagory)
        {
            try
            {
                myCatagory = myCatagory.Replace("1", "系统bug");
                myCatagory = myCatagory.Replace("2", "脚本错误");
                myCatagory = myCatagory.Replace("3", "需求变动");
                myCatagory = myCatagory.Replace("|", " ");
                return myCatagory;
            }
            catch (Exception exception)
            {
                throw new Exception(" 显示补丁类型的过程中出现异常->" + exception.Message);
            }
        }

        public string InstallSuggestShow(string myInstallSuggest)
        {
            try
            {
                myInstallSuggest = myInstallSuggest.Replace("1", "必须安装");
                myInstallSuggest = myInstallSuggest.Replace("2", "建议安装");
                myInstallSuggest = myInstallSuggest.Replace("3", "选择安装");
                myInstallSuggest = myInstallSuggest.Replace("|", " ");
                return myInstallSuggest;
            }
            catch (Exception exception)
            {
                throw new Exception("显示补丁安装级别的过程中出现异常->" + exception.Message);
            }
        }

        public string SpStateShow(string mySpState)
        {
            try
            {
                // Exact match after trimming, so 11 is not read as two 1s; any other code gives an
                // empty string.
                if (mySpState.Trim() == "1")
                {
                    return "内部发布";
                }
                if (mySpState.Trim() == "2")
                {
                    return "测试验证通过";
                }
                if (mySpState.Trim() == "11")
                {
                    return "正式对外发布";
                }
                return "";
            }
            catch (Exception exception)
            {
                throw new Exception("显示补丁状态的过程中出现异常->" + exception.Message);
            }
        }
    }
}
