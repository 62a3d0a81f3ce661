/*
 * Validates patch names of the form KB-product version-sequence-date-issue, five parts split on
 * '-', and extracts the numeric sequence part.
 */
using System;
namespace UFIDA.SolroVan.CommonLib
{
    public class SequenceHandle
    {
        public SequenceHandle()
        {

        }
        /// <summary>
        /// 校验补丁名称
        /// </summary>
        /// <param name="spName"></param>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public bool VarifySpName(string spName, out string Msg)
        {
            // Surrounding spaces are trimmed before the checks; a null spName throws here, as
            // there is no catch around it.
            spName = spName.Trim();
            Msg = "";
            if (spName.Length == 0)
            {
                Msg = "补丁名称为空！";
                return false;
            }

            string[] strSpName = spName.Split('-');
            if (strSpName.Length != 5)
            {
                Msg = "补丁名称" + spName + "格式不对！正确的格式：\r\nKB-产品版本-序号-日期-问题号";
                return false;
            }
            int num;
            try
            {
                num = Convert.ToInt32(strSpName[2]);
                // On success Msg carries the sequence text rather than a message, which
                // GetSequenceFromName converts; for example "KB-X-12-A-9" yields Msg "12" and a
                // sequence of 12.
                Msg = strSpName[2];
            }
            catch
            {
                Msg = "序列号中包含非法的字符！序列号必须为数值型。";
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取补丁序列号
        /// </summary>
        /// <param name="spName"></param>
        /// <returns></returns>
        public int GetSequenceFromName(string spName)
        {
            // -1 marks a name that failed validation.
            int dbSequnce = -1;
            string msg = "";
            if (this.VarifySpName(spName,out msg))
            {
                dbSequnce = Convert.ToInt32(msg);
            }
            
            return dbSequnce;
        }
        
    }
}
