namespace SecureRadar
{
	/// <summary>
	/// Description of RadarZoneInfo.
	/// </summary>
	public class RadarZoneInfo
	{
		
		/// <summary>
		/// 中心点x坐标
		/// </summary>
        [Newtonsoft.Json.JsonProperty("center_x")]//JSON转换成的字段
		public int center_x {get;set;}
        /// <summary>
        /// 中心点y坐标
        /// </summary>
        [Newtonsoft.Json.JsonProperty("center_y")]
		public int center_y {get;set;}
		
        /// <summary>
        /// These attributes fix the JSON names. Renaming a C# property leaves the file format
        /// alone, but changing a string breaks reading older files.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rotate")]
		public float rotate {get;set;}
		
        [Newtonsoft.Json.JsonProperty("length")]
		public int length {get;set;}
		
		/// <summary>
		/// 选择的区域对应的设置角度
		/// </summary>
        [Newtonsoft.Json.JsonProperty("angle")]
		public int Angle {get;set;}
		
		/// <summary>
		/// 移动的x距离
		/// </summary>
        [Newtonsoft.Json.JsonProperty("x_rot")]
		public int x_rot {get;set;}
        /// <summary>
        /// 移动的y距离
        /// </summary>
        [Newtonsoft.Json.JsonProperty("y_rot")]
        public int y_rot { get; set; }
		
		/// <summary>
		/// 缩放比例
		/// </summary>
        [Newtonsoft.Json.JsonProperty("scale")]
		public float scale {get;set;}
		
		/// <summary>
		/// Json.NET uses this parameterless constructor when loading saved layouts.
		/// </summary>
		public RadarZoneInfo()
		{
		}
	}

}
