/*
 * Slope conversions of MyHighLowTextBar. A slope id (the SLOPE_* constants, numbered like the
 * SlopeWay1 entries they stand for) and a slope amount in dB travel as one float, id * 100 + amount:
 * id 2 (0~5 dB) with amount 4.5 is 204.5.
 */
namespace AppHelper
{
    /// <summary>
    /// 坡度换算
    /// </summary>
    public static class SlopeTrans
    {
        public const byte SLOPE_FLAT = 0;
        public const byte SLOPE_2_5DB = 1;
        public const byte SLOPE_5DB = 2;
        public const byte SLOPE_6DB = 3;
        public const byte SLOPE_9DB = 4;
        public const byte SLOPE_6_DB = 5;

        private const float IdStep = 100f;

        /// <summary>
        /// 坡度列表: the slope ids the drop-down offers, in SlopeWay1 order.
        /// </summary>
        public static byte[] SlopeValues { get; set; } = { SLOPE_FLAT, SLOPE_2_5DB, SLOPE_5DB, SLOPE_6DB, SLOPE_9DB, SLOPE_6_DB };

        public static float SlopeToValue(byte id, float amount)
        {
            return id * IdStep + amount;
        }

        public static void ValueToSlope(float v, ref byte id, ref float amount)
        {
            id = (byte)(v / IdStep);
            amount = v - id * IdStep;
        }

        public static string SlopeToString(byte id)
        {
            switch (id)
            {
                case SLOPE_FLAT: return "Flat";
                case SLOPE_2_5DB: return "0~2.5dB";
                case SLOPE_5DB: return "0~5dB";
                case SLOPE_6DB: return "3~6dB";
                case SLOPE_9DB: return "6~9dB";
                case SLOPE_6_DB: return "0~6dB";
                default: return id.ToString();
            }
        }

        /// <summary>
        /// 是否旁通: any nonzero byte means bypass.
        /// </summary>
        public static bool IsBypass(byte bypass)
        {
            return bypass != 0;
        }
    }
}
