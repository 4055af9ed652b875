/*
 * Typed datasets for the data service, with their tables and columns declared in code. TypedTable
 * ties a DataTable to a row class through a factory, so rows the table creates are of that class,
 * and it adds a count and a typed indexer. The shell fills these sets with ReadXml and
 * IgnoreSchema, so only the columns declared here receive data. The typed row properties cast the
 * stored column values.
 */
using System;
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>
    /// A data table whose rows are of the typed row class TRow.
    /// </summary>
    public class TypedTable<TRow> : DataTable where TRow : DataRow
    {
        /// <summary>
        /// Creates the row object from the builder; null means plain DataRow rows, as
        /// PATIENT_ID_LIST uses.
        /// </summary>
        private readonly Func<DataRowBuilder, TRow> newRow;

        public TypedTable(string name, Func<DataRowBuilder, TRow> newRow, params DataColumn[] columns) : base(name)
        {
            this.newRow = newRow;
            Columns.AddRange(columns);
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        /// <summary>
        /// The cast holds because NewRowFromBuilder creates every row through the factory; with a
        /// null factory, TRow must be DataRow itself.
        /// </summary>
        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // DataTable calls this whenever it makes a row, including NewRow, ImportRow and
            // ReadXml, so those all produce TRow.
            return newRow == null ? base.NewRowFromBuilder(builder) : newRow(builder);
        }
    }

    public class MassScreeningType : DataSet
    {
        public MassScreeningType()
        {
            DataSetName = "MassScreeningType";
            // The key column is typed decimal, so typeKey.Equals(row value) in the shell compares
            // decimal with decimal; the other columns default to string.
            Tables.Add(MASS_SCREENING_GROUP_TYPE = new TypedTable<MASS_SCREENING_GROUP_TYPERow>("MASS_SCREENING_GROUP_TYPE",
                builder => new MASS_SCREENING_GROUP_TYPERow(builder),
                new DataColumn("SCREENING_GROUP_TYPE_KEY", typeof(decimal)), new DataColumn("NAME"),
                new DataColumn("WORKLIST_NAME"), new DataColumn("NAVBAR_NAME")));
        }

        public TypedTable<MASS_SCREENING_GROUP_TYPERow> MASS_SCREENING_GROUP_TYPE { get; private set; }

        public class MASS_SCREENING_GROUP_TYPERow : DataRow
        {
            internal MASS_SCREENING_GROUP_TYPERow(DataRowBuilder builder) : base(builder)
            {
            }

            public decimal SCREENING_GROUP_TYPE_KEY
            {
                // No DBNull check, unlike the string properties: a row without a key throws
                // InvalidCastException here.
                get { return (decimal)this["SCREENING_GROUP_TYPE_KEY"]; }
            }

            public string WORKLIST_NAME
            {
                // DBNull becomes null instead of throwing.
                get { return IsNull("WORKLIST_NAME") ? null : (string)this["WORKLIST_NAME"]; }
            }

            public string NAVBAR_NAME
            {
                get { return IsNull("NAVBAR_NAME") ? null : (string)this["NAVBAR_NAME"]; }
            }
        }
    }

    /// <summary>
    /// A person's details: the person and the patient ids that make the person a patient.
    /// </summary>
    public class PatientDetail : DataSet
    {
        public PatientDetail()
        {
            DataSetName = "PatientDetail";
            Tables.Add(PERSON = new TypedTable<PERSONRow>("PERSON", builder => new PERSONRow(builder),
                new DataColumn("PERSON_KEY", typeof(decimal)), new DataColumn("FIRST_NAME"), new DataColumn("LAST_NAME")));
            // Null factory: ids stay plain DataRows, linked to PERSON only by equal PERSON_KEY
            // values.
            Tables.Add(PATIENT_ID_LIST = new TypedTable<DataRow>("PATIENT_ID_LIST", null,
                new DataColumn("PERSON_KEY", typeof(decimal)), new DataColumn("PATIENT_ID")));
        }

        public TypedTable<PERSONRow> PERSON { get; private set; }
        public TypedTable<DataRow> PATIENT_ID_LIST { get; private set; }

        public class PERSONRow : DataRow
        {
            internal PERSONRow(DataRowBuilder builder) : base(builder)
            {
            }

            public decimal PERSON_KEY
            {
                get { return (decimal)this["PERSON_KEY"]; }
            }
        }
    }

    public class DataSetContainer
    {
        /// <summary>
        /// Set by the patient search with a new PatientDetail that holds just the chosen person and
        /// that person's ids.
        /// </summary>
        public PatientDetail patientDetail;
    }
}
