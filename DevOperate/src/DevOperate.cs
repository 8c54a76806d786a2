/*
 * Names the numeric codes exchanged with the devices so callers use enum members instead of raw
 * numbers. CFunIndex holds the command codes, and the smaller enums choose connection type, device
 * family, link mode, noise-gate mode and the network module's type, parity, request, reply and
 * rejection codes. Any change to an explicit or implied value changes what is sent or how stored
 * numbers decode.
 */
using System;

namespace DevOperate
{
    /// <summary>
    /// Backed by ushort, so each code fits in two bytes. Members are not in numeric order, so check
    /// a new code against the whole list for clashes.
    /// </summary>
    public enum CFunIndex : ushort
    {
        PL_FUN_ACK = 0x0001,
        PL_FUN_DSP_TARGET_RESET = 0x0002,
        PL_FUN_DEV_INFO_GET = 0x0003,
        PL_FUN_LINK_STATUS_GET = 0x0004,
        PL_FUN_AM_SET = 0x0005,
        PL_FUN_AM_GET = 0x0006,
        PL_FUN_PRESET_INFO_SET = 0x0007,
        PL_FUN_PRESET_INFO_GET = 0x0008,
        PL_FUN_PRESET_SAVE = 0x0009,
        PL_FUN_PRESET_LOAD = 0x000A,
        PL_FUN_BUAD_SET = 0x000B,
        PL_FUN_BUAD_GET = 0x000C,
        PL_FUN_CAM_COM_BAUD_SET = 0x0430,
        PL_FUN_CAM_COM_BAUD_GET = 0x0431,
        PL_FUN_DEV_ADDR_SET = 0x000D,
        PL_FUN_DEV_ADDR_GET = 0x000E,
        PL_FUN_PRESET_WR = 0x000F,
        PL_FUN_PRESET_RD = 0x0010,
        PL_FUN_GET_PRESET_NAME = 0x0011,
        PL_FUN_PRESET_DEL = 0x0012,
        PL_FUN_DEV_INFO_SET = 0x0013,
        PL_FUN_MCU_SET = 0x0014,
        PL_FUN_MCU_GET = 0x0015,
        PL_FUN_MCU_EXP_SET = 0x0016,
        PL_FUN_MCU_EXP_GET = 0x0017,
        PL_FUN_DORMANCY_SET = 0x0202,
        PL_FUN_DORMANCY_GET = 0x0203,
        PL_FUN_OPERATION_MODE_SET = 0x0204,
        PL_FUN_OPERATION_MODE_GET = 0x0205,
        PL_FUN_POWER_SET = 0x0206,
        PL_FUN_POWER_GET = 0x0207,
        PL_FUN_TEMPERATURE_GET = 0x0208,
        /// <summary>
        /// Listed get-first, but the set code 0x020A is the lower one, as with dormancy and
        /// password. From 0x60 upward the get code is usually the lower one, so never derive one
        /// code from its partner.
        /// </summary>
        PL_FUN_DEVNAME_GET = 0x020B,
        PL_FUN_DEVNAME_SET = 0x020A,
        PL_FUN_PASSWORD_GET = 0x0210,
        PL_FUN_PASSWORD_SET = 0x020F,
        PL_FUN_EXTRA_MUTE_SET = 0x0211,
        PL_FUN_EXTRA_CH1_6_SET = 0x021C,
        PL_FUN_EXTRA_CH1_6_GET = 0x021D,
        PL_FUN_EXTRA_CH7_8_SET = 0x021E,
        PL_FUN_EXTRA_CH7_8_GET = 0x021F,
        PL_FUN_EXTRA_AUX_SET = 0x0220,
        PL_FUN_EXTRA_AUX_GET = 0x0221,
        PL_FUN_EXTRA_OPTIX_COAX_SET = 0x0222,
        PL_FUN_EXTRA_OPTIX_COAX_GET = 0x0223,
        PL_FUN_EXTRA_REMOUT_SET = 0x0224,
        PL_FUN_EXTRA_REMOUT_GET = 0x0225,
        /// <summary>
        /// These unprefixed codes form their own block at 0x0100 to 0x0104, apart from the PL_FUN
        /// command codes.
        /// </summary>
        PL_START_REQUEST = 0x0100,
        PL_DATA_SIZE = 0x0101,
        PL_DATA = 0x0102,
        PL_ERASE_FLASH = 0x0103,
        PL_START_BLOCK_REQUEST = 0x0104,
        PL_FUN_BOARDCAST_ACT_SET = 0x0020,
        PL_FUN_BOARDCAST_ACT_GET = 0x0021,
        PL_FUN_FACTORY_NAME_SET = 0x0022,
        PL_FUN_FACTORY_NAME_GET = 0x0023,
        PL_FUN_EQ_BYPASS_SET = 0x0030,
        PL_FUN_EQ_NOT_BYPASS_SET = 0x0031,
        /// <summary>
        /// 0x14 and 0x15 equal PL_FUN_MCU_SET and PL_FUN_MCU_GET, so each value has two names. A
        /// switch cannot list both as case labels, and ToString on either value may return either
        /// name.
        /// </summary>
        PL_FUN_HARDWARE_REV_GET = 0x14,
        PL_FUN_HARDWARE_REV_SET = 0x15,
        PL_CAM_MOTION_SET = 0x0400,
        PL_CAM_ZOOM_SET = 0x0401,
        PL_CAM_FOCUS_SET = 0x0402,
        PL_CAM_IRIS_SET = 0x0403,
        PL_CAM_PRESET_SET = 0x0404,
        PL_CAM_TRACK_COMM_PARAM_SET = 0x0410,
        PL_CAM_TRACK_COMM_PARAM_GET = 0x0411,
        PL_CAMERA_TRACK_MIC_SET = 0x0420,
        PL_CAMERA_TRACK_MIC_GET = 0x0421,
        PL_FUN_REMOTE_CTRL_SET = 0x0301,
        PL_FUN_REMOTE_CTRL_GET = 0x0302,
        PL_FUN_PRESET_LOCK_SET = 0x500,
        PL_FUN_PRESET_UNLOCK_SET = 0x501,
        PL_FUN_GPIO_PARAM_SET = 0x510,
        PL_FUN_GPIO_PARAM_GET = 0x511,
        PL_FUN_INIT_STATUS_GET = 0x60,
        PL_FUN_INIT_STATUS_SET = 0x61,
        PL_FUN_WORK_STATUS_GET = 0x62,
        PL_FUN_WORK_STATUS_SET = 0x63,
        PL_FUN_DEVICE_MARK = 0x0064,
        PL_FUN_PROTECT_GET = 0x65,
        PL_FUN_PROTECT_SET = 0x66,
        PL_FUN_PROTECT_STATUS_GET = 0x72,
        PL_FUN_AMP_TEMPERATURE_GET = 0x67,
        PL_FUN_TEMP_LIMIT_GET = 0x68,
        PL_FUN_TEMP_LIMIT_SET = 0x69,
        PL_FUN_IMPEDANCE_GET = 0x6a,
        PL_FUN_IMPEDANCE_SET = 0x6b,
        PL_FUN_VOLTAGE_GET = 0x6c,
        PL_FUN_VOLTAGE_LIMIT_GET = 0x6d,
        PL_FUN_VOLTAGE_LIMIT_SET = 0x6e,
        PL_FUN_AMP_POWER_GET = 0x6f,
        PL_FUN_POWER_LIMIT_GET = 0x70,
        PL_FUN_POWER_LIMIT_SET = 0x71,
        PL_FUN_PWR_LED_STATUS_GET = 0x73,
        PL_FUN_PWR_LED_STATUS_SET = 0x74,
        PL_FUN_AMP_CURRENT_GET = 0x75,
        PL_FUN_CURRENT_LIMIT_GET = 0x76,
        PL_FUN_CURRENT_LIMIT_SET = 0x77,
        /// <summary>
        /// Grouped by direction: 0x80 to 0x82 are the write parameter, data and end codes, and 0x83
        /// to 0x85 the matching read codes.
        /// </summary>
        PL_FUN_FIR_PARAM_SET = 0x80,
        PL_FUN_FIR_PARAM_GET = 0x83,
        PL_FUN_FIR_DATA_SET = 0x81,
        PL_FUN_FIR_DATA_GET = 0x84,
        PL_FUN_FIR_SET_END = 0x82,
        PL_FUN_FIR_GET_END = 0x85,
        PL_FUN_FIR_ACK = 0x86,
        PL_FUN_FIR_FORCE_END = 0x87,
        PL_FUN_ALL_CH_GAIN_GET = 0x78,
        PL_FUN_JOINT_TEST_PARAM_GET = 0x79,
        PL_FUN_JOINT_TEST_PARAM_SET = 0x7a,
        PL_FUN_25Q64_PRESET_INFO_GET = 0x7b,
        PL_FUN_25Q64_PRESET_INFO_SET = 0x7c,
        PL_FUN_25Q64_PRESET_INFO_DELETE = 0x7d,
        PL_FUN_CHECKED_IMPEDANCE_GET = 0x7e,
        PL_FUN_DEVICE_LOCK_SET = 0x502,
        PL_FUN_DEVICE_LOCK_STATE_GET = 0x503,
        PL_FUN_DEVICE_LOCK_UNCLOCK = 0x504,
        PL_FUN_DEVICE_LOCK_ADMIN_UNCLOCK = 0x505,
        PL_FUN_DEVICE_LOCK_FOR_CONTROL_SET = 0x520,
        PL_FUN_DEVICE_LOCK_FOR_CONTROL_STATE_GET = 0x521,
        PL_FUN_DEVICE_LOCK_FOR_CONTROL_UNCLOCK = 0x522,
        PL_FUN_MAINS_VOL_GET = 0x90,
        PL_FUN_MAINS_CUR_GET = 0x91,
        PL_FUN_STBY_ACT_TYPE_GET = 0x92,
        PL_FUN_AMP_FAULT_STA_GET = 0x93,
    }

    /// <summary>
    /// The explicit values mean stored or sent values are 4 and 5, not 0 and 1.
    /// </summary>
    public enum ConnectionType
    {
        UDP = 4,
        TCP = 5
    }

    /// <summary>
    /// Implied values follow the previous member: MAP0808 is 1, DIF440 2 and DAP 3, then NPA 4 and
    /// CAP 5 despite their listed order, and PA 7 and NPA2G 8. None is -1, so a default-initialised
    /// field reads Old, not None.
    /// </summary>
    public enum DevInterface
    {
        None = -1,
        Old = 0,
        MAP0808,
        DIF440,
        DAP,
        CAP = 5,
        NPA = 4,
        GPA = 6,
        PA,
        NPA2G
    }

    /// <summary>
    /// Async is implied as 1. A default-initialised field holds Sync, not None.
    /// </summary>
    public enum LinkMode
    {
        None = -1,
        Sync = 0,
        Async
    }

    /// <summary>
    /// Values are 0, 1 and 2 in listed order, so reordering members changes how stored values
    /// decode.
    /// </summary>
    [Serializable]
    public enum MicNoiseGateMode
    {
        Line,
        MicMode1,
        MicMode2
    }

    public enum Net_Module_Type : int
    {
        NET_MODULE_TYPE_TCP_S = 0,
        NET_MODULE_TYPE_TCP_C = 1,
        NET_MODULE_TYPE_UDP_S = 2,
        NET_MODULE_TYPE_UDP_C = 3,
    };

    /// <summary>
    /// NULL is 4 while the others run 0 to 3, so a field's default of 0 reads ODD.
    /// </summary>
    public enum Net_Module_Verify : int
    {
        NET_MODULE_VERIFY_NULL = 4,
        NET_MODULE_VERIFY_ODD = 0,
        NET_MODULE_VERIFY_EVEN = 1,
        NET_MODULE_VERIFY_MARK = 2,
        NET_MODULE_VERIFY_SPACE = 3,
    };

    /// <summary>
    /// Each reply is its request code plus 0x80: NET_MODULE_CMD_GET (2) pairs with
    /// NET_MODULE_ACK_GET (0x82).
    /// </summary>
    public enum Net_Module_ack : int
    {
        NET_MODULE_ACK_SET = 0x81,
        NET_MODULE_ACK_GET,
        NET_MODULE_ACK_RESET,
        NET_MODULE_ACK_SEARCH,
    };

    public enum Net_Module_cmd : int
    {
        NET_MODULE_CMD_SET = 1,
        NET_MODULE_CMD_GET,
        NET_MODULE_CMD_RESET,
        NET_MODULE_CMD_SEARCH,
    };

    /// <summary>
    /// Rejections do not follow request order: SEARCH is 0xC0, SET 0xC1 and GET 0xC2, with no reset
    /// code. Map each case explicitly instead of adding an offset.
    /// </summary>
    public enum Net_Module_nak : int
    {
        NET_MODULE_NAK_SEARCH = 0xC0,
        NET_MODULE_NAK_SET,
        NET_MODULE_NAK_GET,
    };

}
