/*
 * Source of a vector-valued setting that offers descriptor values and scripts, a descriptor set, a
 * qualified double table, its range, unit and per-dimension ranges, and signals value or candidate
 * changes.
 */
using System;
using Agilent.BELDEREX.DataModels;

namespace Agilent.BELDEREX.GuiModels
{
    public interface IVectorProxy
    {
        event EventHandler  ValueChanged;
        event EventHandler  CandidatesChanged;

        void SetValue( IDescriptor dsc );
        IDescriptor GetValue();
        void SetScript( string script );
        string GetScript();
        IDescriptorSet GetValues();
        void SetData( QualifiedDoubleTable value );
        QualifiedDoubleTable GetData();
        IQualifiedDoubleRange GetRange();
        string GetUnit();                
        IQualifiedDoubleRange GetDimension1Range();
        IQualifiedDoubleRange GetDimension2Range();
    }
}
