using System;
using System.Data;

namespace Torrimex.Navsuite.Data.GlobalData
{
	/// <summary>
	/// Typed DataSet of InstrumentFormPanel.xml: the attributes of the panel's gauges.
	/// </summary>
	public class InstrumentFormPanel : DataSet
	{
		public InstrumentFormPanel()
			: base("InstrumentFormPanel")
		{
			GaugeAttributes = new GaugeAttributesDataTable();
			Tables.Add(GaugeAttributes);
		}

		/// <summary>
		/// The gauges' attributes, one name and value a row.
		/// </summary>
		public GaugeAttributesDataTable GaugeAttributes { get; }

		/// <summary>
		/// The GaugeAttributes table.
		/// </summary>
		public class GaugeAttributesDataTable : TypedTableBase<GaugeAttributesRow>
		{
			public GaugeAttributesDataTable()
			{
				TableName = "GaugeAttributes";
				Columns.Add("AttributeName", typeof(string));
				Columns.Add("AttributeValue", typeof(string));
			}

			protected override Type GetRowType()
			{
				return typeof(GaugeAttributesRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new GaugeAttributesRow(builder);
			}
		}

		/// <summary>
		/// One attribute of a gauge.
		/// </summary>
		public class GaugeAttributesRow : DataRow
		{
			internal GaugeAttributesRow(DataRowBuilder builder)
				: base(builder)
			{
			}

			public string AttributeName
			{
				get { return (string)this["AttributeName"]; }
			}

			public string AttributeValue
			{
				get { return (string)this["AttributeValue"]; }
				set { this["AttributeValue"] = value; }
			}
		}
	}
}
