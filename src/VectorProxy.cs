/*
 * A vector proxy whose every operation forwards to a delegate, so a data owner can plug its own
 * getters and setters in without subclassing. Each delegate starts as a default that stores
 * nothing and returns an empty or null result. The optional constructor arguments replace only the
 * defaults they supply. The IVectorProxyManip members let the owner raise the value and candidate
 * change notifications that listeners use to redisplay.
 */
using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
	public class VectorProxy : ProxyBase, IVectorProxy, IVectorProxyManip
	{
		#region Delegates
		public delegate void							SetFieldValueMethod(IDescriptor value);
		public delegate IDescriptor						GetFieldValueMethod();
		public delegate void							SetFieldScriptMethod(string script);
		public delegate string							GetFieldScriptMethod();
		public delegate IDescriptorSet					EnumeratingFieldValueMethod();

		public delegate void							SetDataMethod(QualifiedDoubleTable data);
		public delegate QualifiedDoubleTable			GetDataMethod();
		public delegate IQualifiedDoubleRange			GetRangeMethod();
		public delegate string							GettingCellUnitMethod();
		public delegate IQualifiedDoubleRange			GetDimensionRangeMethod();
		#endregion

		private SetFieldValueMethod						setFieldValue;
		private GetFieldValueMethod						getFieldValue;
		private SetFieldScriptMethod					setFieldScript;
		private GetFieldScriptMethod					getFieldScript;
		private EnumeratingFieldValueMethod				enumeratingFieldValue;

		private SetDataMethod							setData;
		private GetDataMethod							getData;
		private GetRangeMethod							getRange;
		private GettingCellUnitMethod					gettingCellUnit;
		private GetDimensionRangeMethod					getDimension1Range;
		private GetDimensionRangeMethod					getDimension2Range;
		
		/// <summary>
		/// Every delegate gets a default, so each public method can call its delegate without a
		/// null check. Both dimension ranges share one default.
		/// </summary>
		public VectorProxy()
		{
			setFieldValue			= new SetFieldValueMethod(DefaultSetFieldValue);
			getFieldValue			= new GetFieldValueMethod(DefaultGetFieldValue);
			setFieldScript			= new SetFieldScriptMethod(DefaultSetFieldScript);
			getFieldScript			= new GetFieldScriptMethod(DefaultGetFieldScript);
			enumeratingFieldValue	= new EnumeratingFieldValueMethod(DefaultEnumeratingFieldValue);

			setData					= new SetDataMethod(DefaultSetData);
			getData					= new GetDataMethod(DefaultGetData);
			getRange				= new GetRangeMethod(DefaultGetRange);
			gettingCellUnit			= new GettingCellUnitMethod(DefaultGettingCellUnit);
			getDimension1Range		= new GetDimensionRangeMethod(DefaultGetDimensionRange);
			getDimension2Range		= new GetDimensionRangeMethod(DefaultGetDimensionRange);
		}

		/// <summary>
		/// Chains to the default constructor and then overwrites only the delegates that are
		/// non-null. For example, passing just getFieldValue and enumeratingFieldValue leaves the
		/// nine others at their defaults.
		/// </summary>
		public VectorProxy(SetFieldValueMethod setFieldValue,GetFieldValueMethod getFieldValue,SetFieldScriptMethod setFieldScript,GetFieldScriptMethod getFieldScript,EnumeratingFieldValueMethod enumeratingFieldValue,SetDataMethod setData,GetDataMethod getData,GetRangeMethod getRange,GettingCellUnitMethod gettingCellUnit,GetDimensionRangeMethod getDimension1Range,GetDimensionRangeMethod getDimension2Range)
			: this()
		{
			if (setFieldValue != null)
			{
				this.setFieldValue			= setFieldValue;
			}
			if (getFieldValue != null)
			{
				this.getFieldValue			= getFieldValue;
			}
			if (setFieldScript != null)
			{
				this.setFieldScript			= setFieldScript;
			}
			if (getFieldScript != null)
			{
				this.getFieldScript			= getFieldScript;
			}
			if (enumeratingFieldValue != null)
			{
				this.enumeratingFieldValue	= enumeratingFieldValue;
			}
			
			if (setData != null)
			{
				this.setData				= setData;
			}
			if (getData != null)
			{
				this.getData				= getData;
			}
			if (getRange != null)
			{
				this.getRange				= getRange;
			}
			if (gettingCellUnit != null)
			{
				this.gettingCellUnit		= gettingCellUnit;
			}
			if (getDimension1Range != null)
			{
				this.getDimension1Range		= getDimension1Range;
			}
			if (getDimension2Range != null)
			{
				this.getDimension2Range		= getDimension2Range;
			}
		}
		
		#region IVectorProxy implementation
		public void SetValue(IDescriptor value)
		{
			setFieldValue(value);
		}

		public IDescriptor GetValue()
		{
			return getFieldValue();
		}

		public void SetScript(string script)
		{
			setFieldScript(script);
		}

		public string GetScript()
		{
			return getFieldScript();
		}

		public IDescriptorSet GetValues()
		{
			return enumeratingFieldValue();
		}

		public void SetData(QualifiedDoubleTable value)
		{
			setData(value);
		}
		
		public QualifiedDoubleTable GetData()
		{
			return getData();
		}

		public IQualifiedDoubleRange GetRange()
		{
			return getRange();
		}

		public string GetUnit()
		{
			return gettingCellUnit();
		}

		public IQualifiedDoubleRange GetDimension1Range()
		{
			return getDimension1Range();
		}

		public IQualifiedDoubleRange GetDimension2Range()
		{
			return getDimension2Range();
		}
		#endregion

		#region IVectorProxyManip implementation
		/// <summary>
		/// Raises ValueChanged through the inherited handler field with this proxy as sender. The
		/// data owner calls it after changing the value behind the delegates.
		/// </summary>
		void IVectorProxyManip.AssertValueChange()
		{
			onValueChanged(this,EventArgs.Empty);
		}

		/// <summary>
		/// Raises CandidatesChanged the same way when the set returned by GetValues has changed.
		/// </summary>
		void IVectorProxyManip.CandidatesChange()
		{
			onCandidatesChanged(this,EventArgs.Empty);
		}
		#endregion
		
		private void DefaultSetFieldValue(IDescriptor dsc)
		{
		}

		/// <summary>
		/// A new empty Descriptor on each call, so a caller never receives null here.
		/// </summary>
		private IDescriptor DefaultGetFieldValue()
		{
			return new Descriptor();
		}

		private void DefaultSetFieldScript(string script)
		{
		}

		/// <summary>
		/// Null means no script, which makes a field coordinator display the value or the
		/// placeholder instead of script text.
		/// </summary>
		private string DefaultGetFieldScript()
		{
			return null;
		}

		/// <summary>
		/// An empty set, so candidate stepping and listing find nothing to show.
		/// </summary>
		private IDescriptorSet DefaultEnumeratingFieldValue()
		{
			return new DescriptorSet();
		}

		private void DefaultSetData(QualifiedDoubleTable value)
		{
		}

		private QualifiedDoubleTable DefaultGetData()
		{
			// An empty table: no doubles plus a default-constructed QualifiedDouble.
			return new QualifiedDoubleTable(new double[0],new QualifiedDouble());
		}

		private IQualifiedDoubleRange DefaultGetRange()
		{
			return new QualifiedDoubleRange();
		}

		private string DefaultGettingCellUnit()
		{
			// String.Empty is not Constant Value
			return String.Empty;
		}
		
		/// <summary>
		/// Shared by both dimensions, returning a new default range on each call.
		/// </summary>
		private IQualifiedDoubleRange DefaultGetDimensionRange()
		{
			return new QualifiedDoubleRange();
		}
	}
}
