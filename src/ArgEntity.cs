/*
 * Holds one command-line argument as a kind plus a name and value, with the kind fixed at
 * construction and read only through IsFlag and IsParameter.
 */
namespace LotteryHelper
{
    //命令行参数类型
    public enum ArgType
    {
        Flag,
        Parameter,
        Command
    }

    //一个命令行参数
    public class ArgEntity
    {
        /// <summary>
        /// A Command entry reports false for both IsFlag and IsParameter.
        /// </summary>
        private ArgType m_type;

        //空参数：既不是标记也不是参数
        public ArgEntity()
            : this(ArgType.Command, string.Empty, string.Empty)
        {
        }

        public ArgEntity(ArgType type, string strName, string strValue)
        {
            m_type = type;
            Name = strName;
            Value = strValue;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public bool IsFlag
        {
            get { return m_type == ArgType.Flag; }
        }

        public bool IsParameter
        {
            get { return m_type == ArgType.Parameter; }
        }
    }
}
