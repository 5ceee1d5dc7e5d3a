/*
 * Plain data holders for a port's settings and status. vspdInfo gathers one port's name, counters
 * and baud rate, plus one object each for line control, wiring, state and flow control, and a list
 * of ProgramAccess entries. The classes have only public fields, no constructors and no logic, so
 * callers fill and read every value directly.
 */
using System.Collections.Generic;
using System.Management;

namespace CommonHelper
{
    public class LineControl
    {
        /// <summary>
        /// 停止位
        /// </summary>
        public int stopBits;
        /// <summary>
        /// 奇偶检验
        /// </summary>
        public int parity;
        /// <summary>
        /// Only a plain int is stored here, and no range is checked, so any value a caller assigns
        /// is kept.
        /// </summary>
        public int wordLength;
    }

    public class Wiring
    {
        /// <summary>
        /// 数据终端信号/查询信号
        /// </summary>
        public int DTR;
        /// <summary>
        /// 请求发送信号/流控
        /// </summary>
        public int RTS;
        public int OUT1;
        public int OUT2;
    }

    public class State
    {
        public bool Opened;
        public bool StrictBaudrate;
        public bool Break;
    }

    public class HandFlow
    {
        /// <summary>
        /// 流控方式
        /// </summary>
        public int controlHandShake;
        public int flowReplace;
        /// <summary>
        /// Xon/Xoff的极限值
        /// </summary>
        public uint XonLimit, XoffLimit;
    }

    public class ProgramAccess
    {
        /// <summary>
        /// 是否获得授权
        /// </summary>
        public int AccessState;
        public string Mask;
    }

    /// <summary>
    /// A new instance starts with its numeric fields at zero and its string and object fields null.
    /// </summary>
    public class vspdInfo
    {
        /// <summary>
        /// 端口名
        /// </summary>
        public string name;
        public string applicationName;
        public uint ConnectedInstance;
        public uint TxCount;
        public uint RxCount;
        /// <summary>
        /// 波特率
        /// </summary>
        public uint baudrate;
        /// <summary>
        /// Each of these nested objects stays null until a caller assigns one, so check for null
        /// before reading their fields.
        /// </summary>
        public LineControl lineControl;
        public Wiring wiring;
        public State state;
        public HandFlow handFlow;
        /// <summary>
        /// This list is also null until assigned, and once set it may hold any number of entries,
        /// including none.
        /// </summary>
        public List<ProgramAccess> accessList;
    }

}
