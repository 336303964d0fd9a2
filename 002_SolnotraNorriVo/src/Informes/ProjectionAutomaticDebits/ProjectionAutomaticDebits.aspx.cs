/*
 * Builds a per-day, per-branch report from the rows returned by
 * InformeBll.RptProjectionAutomaticDebits and returns it to client script through two static page
 * methods. Each page method reads the employee from session, creates a new page instance and calls
 * either getMainProjection, for the table view with an optional comparative period kept in
 * separate totals, or getMainProjectionGraph, for raw numbers. Both methods first fill the Dates
 * and Values fields with dd/MM/yyyy headers and one "0" per header. They then create one entry per
 * branch and label through AddRegistersToListReturn, and finally fill each entry's day cells and
 * running totals from the matching rows. The three fields are shared by these steps, so headers
 * must exist before entries are created, and entries must exist before cells are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core;
using System.Net.Mail;
using Solnotra.NorriVo.Informes.ProjectionAutomaticDebits;
using NorriVo.Core.Entidades;
using System.Data;

namespace Solnotra.NorriVo.Informes.ProjectionAutomaticDebits
{
    /// <summary>
    /// Page whose instance fields are working storage for a single report build. Because the static
    /// page methods create a new instance on every call, those fields start empty each time.
    /// </summary>
    public class ProjectionAutomaticDebits : System.Web.UI.Page
    {
        /// <summary>
        /// Header strings of the form dd/MM/yyyy, one per report day. Both header loops append to
        /// this list, it is sorted only in comparative mode, and it is copied into every entry.
        /// Index z here lines up with index z of Values and of each entry's values list.
        /// </summary>
        private List<String> Dates = new List<string>();
        /// <summary>
        /// Holds one "0" per header in Dates, so every entry starts with a zeroed cell for each
        /// day. Because all items are "0", the list stays aligned with Dates even after Dates is
        /// reordered.
        /// </summary>
        private List<String> Values = new List<string>();
        /// <summary>
        /// Entries under construction. The list is reset at the start of each get method, grown by
        /// AddRegistersToListReturn and then changed in place by the row-matching loops before
        /// being ordered and returned.
        /// </summary>
        private List<eProjectionAutomaticDebitsOptions.attr> listReturn;
        /// <summary>
        /// Does nothing on load; the report data is produced by the static page methods further
        /// down.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the table view. Money labels show their day cells as C0 currency text and unit
        /// labels show plain counts. When opts.isComparative is set, rows dated inside the
        /// comparative window add to the Comparatives totals and all other rows add to the main
        /// totals. An empty list comes back when the main period has no rows, even if the
        /// comparative period has some.
        /// </summary>
        public List<eProjectionAutomaticDebitsOptions.attr> getMainProjection(int cdgimnasio, eProjectionAutomaticDebitsOptions.options opts)
        {
            listReturn = new List<eProjectionAutomaticDebitsOptions.attr>();
            ObjSession Empleado = new ObjSession();
            DataTable tableResult = new DataTable("tableResult");
            DataTable tableResult2 = new DataTable("tableResult2");

            // The business object is created for cdgimnasio, and the same value is also passed as
            // a query argument below.
            InformeBll informeBl = new InformeBll(cdgimnasio);

            // Dates reach the query as yyyyMMdd text, while idBranch and isConsolidated pass
            // through unchanged. The loops below read the columns DateDay, TypeDt, BranchID,
            // BranchName, Compliance, TotalValue and NumberOfRegister by name, so the returned
            // table needs all of them.
            tableResult = informeBl.RptProjectionAutomaticDebits(opts.dateFrom.ToString("yyyyMMdd"), opts.dateTo.ToString("yyyyMMdd"), cdgimnasio, opts.idBranch, opts.isConsolidated);

            // Without comparison, tableResult2 stays the empty table created above. Its row count
            // of zero then skips the comparative header loop.
            if(opts.isComparative) {
                // Same query for the comparative window, with the same branch and consolidation
                // options as the main period.
                tableResult2 = informeBl.RptProjectionAutomaticDebits(opts.dateFromComparative.ToString("yyyyMMdd"), opts.dateToComparative.ToString("yyyyMMdd"), cdgimnasio, opts.idBranch, opts.isConsolidated);
            }

            // Headers and entries are built only when the main period returned rows. With no rows
            // the fill phase below is skipped as well.
            if(tableResult.Rows.Count > 0) {
                TimeSpan Diff_dates = opts.dateFrom - opts.dateTo;
                int Days = Diff_dates.Days;
                // Walks the day-of-month numbers from dateFrom.Day to dateTo.Day and stamps each
                // with dateFrom's month and year. For example, days 5 to 7 of month 3 give headers
                // 05/03, 06/03 and 07/03, each followed by the year. When dateTo.Day is below
                // dateFrom.Day, the loop adds no headers.
                for (int o = opts.dateFrom.Day; o <= opts.dateTo.Day; o++)
                {
                    string currMonth = "";
                    string currYear = Convert.ToString(opts.dateFrom.Year);
                    string currDay;
                    // Pads a single-digit day to two characters, so day 4 becomes "04". This lets
                    // the header match DateDay when it is formatted as dd/MM/yyyy.
                    if (o < 10)
                    {
                        currDay = "0" + o.ToString().Trim();
                    }
                    else
                    {
                        currDay = o.ToString().Trim();
                    }
                    // Applies the same two-digit padding to the month: month 3 becomes "03" and
                    // month 11 stays "11".
                    if (opts.dateFrom.Month < 10)
                    {
                        currMonth = "0" + Convert.ToString(opts.dateFrom.Month);
                    }
                    else
                    {
                        currMonth = Convert.ToString(opts.dateFrom.Month);
                    }
                    // The header is day/month/year joined with literal slashes. The fill phase
                    // finds a row's cell by comparing against this exact text.
                    Dates.Add(currDay + "/" + currMonth + "/" + currYear);
                    // Keeps Values the same length as Dates, so every header has a starting cell.
                    Values.Add("0");
                }
                // Appends the comparative period's days after the main ones. It runs only when the
                // comparative query ran and returned rows.
                if (tableResult2.Rows.Count > 0)
                {
                    TimeSpan Diff_datesComparative = opts.dateFromComparative - opts.dateToComparative;
                    int DaysComparative = Diff_dates.Days;
                    // Uses the same day-of-month walk, this time over dateFromComparative and
                    // dateToComparative, taking the month and year from dateFromComparative.
                    for (int o = opts.dateFromComparative.Day; o <= opts.dateToComparative.Day; o++)
                    {
                        string currMonth = "";
                        string currYear = Convert.ToString(opts.dateFromComparative.Year);
                        string currDay;
                        if (o < 10)
                        {
                            currDay = "0" + o.ToString().Trim();
                        }
                        else
                        {
                            currDay = o.ToString().Trim();
                        }
                        // Two-digit month padding for the comparative headers, matching the main
                        // loop.
                        if (opts.dateFromComparative.Month < 10)
                        {
                            currMonth = "0" + Convert.ToString(opts.dateFromComparative.Month);
                        }
                        else
                        {
                            currMonth = Convert.ToString(opts.dateFromComparative.Month);
                        }
                        // Comparative headers go into the same Dates list, so every entry carries
                        // cells for both periods side by side.
                        Dates.Add(currDay + "/" + currMonth + "/" + currYear);
                        Values.Add("0");
                    }

                }

                // In comparative mode, both periods are combined into one header list and one row
                // table before any entries are built.
                if (opts.isComparative) {
                    // Sorts the header strings as text, so they order by the leading day digits,
                    // then month, then year. OrderBy returns a new list, which replaces the field;
                    // Values needs no reordering because every item is "0".
                    Dates = Dates.OrderBy(o => o).ToList();

                    // Adds the comparative rows to the main table so the loops below see both
                    // periods in one pass.
                    tableResult.Merge(tableResult2);

                    // Sorts the default view by DateDay. ToTable(true) then copies the view
                    // keeping only distinct rows, so rows that are identical in every column
                    // appear once.
                    tableResult.DefaultView.Sort = "DateDay asc";
                    tableResult = tableResult.DefaultView.ToTable(true);
                }

                // Each row only ensures that its branch has the two entries for its type.
                // AddRegistersToListReturn skips pairs that already exist, so later rows of the
                // same branch and type add nothing here.
                foreach (DataRow row in tableResult.Rows)
                {
                    eProjectionAutomaticDebitsOptions.ListDataValues ValuesDatesList = new eProjectionAutomaticDebitsOptions.ListDataValues();
                    // These point at the shared Dates and Values lists themselves.
                    // AddRegistersToListReturn copies them, so no entry shares a cell list with
                    // the fields or with another entry.
                    ValuesDatesList.headers = Dates;
                    ValuesDatesList.values = Values;

                    // A separate copy used only in the Projection case. Since
                    // AddRegistersToListReturn copies again, the resulting entry has the same
                    // contents as one built from ValuesDatesList.
                    eProjectionAutomaticDebitsOptions.ListDataValues ValuesDatesListFinal = new eProjectionAutomaticDebitsOptions.ListDataValues();
                    List<string> list3 = new List<string>();
                    ValuesDatesListFinal.headers = new List<string>();
                    ValuesDatesListFinal.values = new List<string>();
                    foreach (string item in ValuesDatesList.headers)
                    {
                        ValuesDatesListFinal.headers.Add(item);
                    }
                    foreach (string item in ValuesDatesList.values)
                    {
                        ValuesDatesListFinal.values.Add(item);
                    }

                    // BranchID and Compliance are read through their text form. A value that does
                    // not parse as a number throws a FormatException and ends the report.
                    int BranchIDValue = Convert.ToInt32(row["BranchID"].ToString());
                    string BranchNameValue = row["BranchName"].ToString();
                    decimal ComplianceValue = Convert.ToDecimal(row["Compliance"].ToString());

                    // DataTable column lookup falls back to a case-insensitive match, so "typeDt"
                    // here reads the same column as "TypeDt" below. A type not listed in these
                    // cases creates no entries, and its rows never reach the result.
                    switch (row["typeDt"].ToString().Trim())
                    {
                        case "Projection":
                            // Each type adds a money entry and a units entry with the same
                            // intOrden, which fixes the final order: Projection 1, collection 2,
                            // Carter 3, cancellations 4, Freezing 5. The entry's Compliance comes
                            // from the first row that creates it.
                            AddRegistersToListReturn(ValuesDatesListFinal, BranchIDValue, BranchNameValue, "PROYECCIÓN DE INGRESOS", ComplianceValue, 1);
                            AddRegistersToListReturn(ValuesDatesListFinal, BranchIDValue, BranchNameValue, "PROYECCIÓN DE UNIDADES", ComplianceValue, 1);
                            break;
                        case "collection":
                            // Collection rows give the labels "INGRESOS RECAUDADOS" and "UNIDADES
                            // RECAUDADAS". The fill phase matches these labels to TypeDt
                            // "collection".
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "INGRESOS RECAUDADOS", ComplianceValue, 2);
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "UNIDADES RECAUDADAS", ComplianceValue, 2);
                            break;
                        case "Carter":
                            // Carter rows give the pair of labels that the fill phase matches to
                            // TypeDt "Carter".
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "VALOR DE LA CARTERA", ComplianceValue, 3);
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "UNIDADES EN CARTERA", ComplianceValue, 3);
                            break;
                        case "cancellations":
                            // Cancellation rows give the pair of labels that the fill phase
                            // matches to TypeDt "cancellations".
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "VALOR DE LAS CANCELACIONES", ComplianceValue, 4);
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "UNIDADES CANCELADAS", ComplianceValue, 4);
                            break;
                        case "Freezing":
                            // Freezing rows give the last pair, ordered fifth.
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "VALOR DE LAS CONGELACIONES", ComplianceValue, 5);
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "UNIDADES DE LAS CONGELACIONES", ComplianceValue, 5);
                            break;
                    }
                }
            }
            // Fill phase: for every row, every entry and every header, the row's figure is written
            // into the cell whose header equals the row's date and added to the entry's totals.
            // The work grows as rows times entries times headers.
            if (tableResult.Rows.Count > 0)
            {
                for (int x = 0; x < tableResult.Rows.Count; x++)
                {
                    for (int y = 0; y < listReturn.Count; y++)
                    {
                        for (int z = 0; z < listReturn[y].ValuesDates.headers.Count; z++)
                        {
                            // Converts DateDay to DateTime and formats it as dd/MM/yyyy to compare
                            // with the header text. A DateDay that cannot be converted throws, and
                            // headers that match no row keep their "0".
                            if (listReturn[y].ValuesDates.headers[z].ToString().Trim() == Convert.ToDateTime(tableResult.Rows[x]["DateDay"]).ToString("dd/MM/yyyy"))
                            {
                                // A row feeds an entry only when the entry's label belongs to the
                                // row's TypeDt and the trimmed BranchName matches. In that case
                                // the row reaches the money and units entries of its own branch
                                // and type.
                                if (listReturn[y].typeDt == "PROYECCIÓN DE INGRESOS" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Projection" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    // The comparative window includes both of its end dates. When
                                    // not in comparative mode, or when the date falls outside the
                                    // window, the row counts toward the main totals.
                                    if(opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative)))) {
                                        // In this method, only the projection entries also keep
                                        // double running sums: AcomulatedValueValues and
                                        // AcomulatedValueUnites, plus their Comparatives variants.
                                        listReturn[y].AcomulatedValueValuesComparatives = listReturn[y].AcomulatedValueValuesComparatives + Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim());
                                        // Stores the cell as currency text rounded to whole units,
                                        // using the current culture's C0 format.
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        // The running total is kept as C0 text. To add, both
                                        // strings have "$" and "." removed and are parsed as
                                        // Int32; when C0 gives text such as "$1.250", a total of
                                        // "$1.250" and a cell of "$300" become 1250 + 300 = 1550,
                                        // which is formatted back with C0. The first addition
                                        // starts from the "0" set when the entry was created.
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToDouble( Convert.ToInt32(listReturn[y].AcomulatedValueComparatives.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                        // Each matching row overwrites Compliance, so it ends with
                                        // the value from the last matching row.
                                        listReturn[y].Compliance = Convert.ToDecimal(tableResult.Rows[x]["Compliance"].ToString().Trim());
                                    }
                                    else
                                    {
                                        // Main-period branch: the same steps as above, but writing
                                        // to AcomulatedValueValues and AcomulatedValue.
                                        listReturn[y].AcomulatedValueValues = listReturn[y].AcomulatedValueValues + Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim());
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        // Same strip-parse-add-format cycle as the comparative
                                        // total, applied to the main total.
                                        listReturn[y].AcomulatedValue = Convert.ToDouble(Convert.ToInt32(listReturn[y].AcomulatedValue.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                        listReturn[y].Compliance = Convert.ToDecimal(tableResult.Rows[x]["Compliance"].ToString().Trim());
                                    }

                                }
                                // Units entry for projections: the cell holds the raw
                                // NumberOfRegister text, and the totals are plain integer text
                                // with no currency formatting.
                                if (listReturn[y].typeDt == "PROYECCIÓN DE UNIDADES" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Projection" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    // Uses the same inclusive comparative window to choose which
                                    // pair of unit totals receives the count.
                                    if (opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative))))
                                    {
                                        listReturn[y].AcomulatedValueUnitesComparatives = listReturn[y].AcomulatedValueUnitesComparatives + Convert.ToDouble(tableResult.Rows[x]["NumberOfRegister"].ToString().Trim());
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        // Adds NumberOfRegister to the integer text; for example,
                                        // "12" plus 3 gives "15". A sum past Int32 range throws
                                        // OverflowException, and a DBNull count cannot be
                                        // converted.
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValueComparatives) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    }
                                    else
                                    {
                                        // Main-period unit sums for projections, accumulated as a
                                        // double alongside the integer text total.
                                        listReturn[y].AcomulatedValueUnites = listReturn[y].AcomulatedValueUnites + Convert.ToDouble(tableResult.Rows[x]["NumberOfRegister"].ToString().Trim());
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    }
                                }
                                // Cancellation value entry: the cell and the C0 total are handled
                                // as for projection income, but without the double sum or the
                                // Compliance update.
                                if (listReturn[y].typeDt == "VALOR DE LAS CANCELACIONES" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "cancellations" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    if (opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative))))
                                    {
                                        // The comparative cell is currency text, added into
                                        // AcomulatedValueComparatives.
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToDouble(Convert.ToInt32(listReturn[y].AcomulatedValueComparatives.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                    }
                                    else
                                    {
                                        // The main-period cell is currency text, added into
                                        // AcomulatedValue.
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        listReturn[y].AcomulatedValue = Convert.ToDouble(Convert.ToInt32(listReturn[y].AcomulatedValue.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                    }
                                }
                                // Cancellation units entry: the raw count goes in the cell and the
                                // total is integer text, split by the comparative window like the
                                // others.
                                if (listReturn[y].typeDt == "UNIDADES CANCELADAS" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "cancellations" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    if (opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative))))
                                    {
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        // Comparative unit count, added as an integer to the text
                                        // total.
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValueComparatives) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    } 
                                    else
                                    {
                                        // Main-period unit count, written as it comes from the
                                        // row.
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    }
                                }
                                // Collection value entry, handled like cancellation values.
                                if (listReturn[y].typeDt == "INGRESOS RECAUDADOS" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "collection" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    if (opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative))))
                                    {
                                        // Comparative collection value goes into the cell as C0
                                        // text and into the comparative total.
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToDouble(Convert.ToInt32(listReturn[y].AcomulatedValueComparatives.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                    }
                                    else
                                    {
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        listReturn[y].AcomulatedValue = Convert.ToDouble(Convert.ToInt32(listReturn[y].AcomulatedValue.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                    }
                                }
                                // Collection units entry, handled like the other unit entries.
                                if (listReturn[y].typeDt == "UNIDADES RECAUDADAS" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "collection" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    if (opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative))))
                                    {
                                        // The comparative cell keeps the trimmed count text.
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValueComparatives) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    } 
                                    else
                                    {
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    }
                                }
                                // Carter value entry; the row's TypeDt must read "Carter" after
                                // trimming.
                                if (listReturn[y].typeDt == "VALOR DE LA CARTERA" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Carter" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    if (opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative))))
                                    {
                                        // Comparative Carter value, stored as C0 text and added to
                                        // the comparative total.
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToDouble(Convert.ToInt32(listReturn[y].AcomulatedValueComparatives.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                    }
                                    else
                                    {
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        listReturn[y].AcomulatedValue = Convert.ToDouble(Convert.ToInt32(listReturn[y].AcomulatedValue.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                    }
                                }
                                // Carter units entry, using the same count handling.
                                if (listReturn[y].typeDt == "UNIDADES EN CARTERA" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Carter" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    if (opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative))))
                                    {
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValueComparatives) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    }
                                    else
                                    {
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    }
                                }
                                // Freezing value entry, the last money type. Its C0 total is
                                // rebuilt in the same way from the stripped digits.
                                if (listReturn[y].typeDt == "VALOR DE LAS CONGELACIONES" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Freezing" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    if (opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative))))
                                    {
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToDouble(Convert.ToInt32(listReturn[y].AcomulatedValueComparatives.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                    }
                                    else
                                    {
                                        // Main-period Freezing value, stored as C0 text and added
                                        // to the main total.
                                        listReturn[y].ValuesDates.values[z] = Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim()).ToString("C0");
                                        listReturn[y].AcomulatedValue = Convert.ToDouble(Convert.ToInt32(listReturn[y].AcomulatedValue.Replace("$", "").Replace(".", "")) + Convert.ToInt32(listReturn[y].ValuesDates.values[z].Replace("$", "").Replace(".", ""))).ToString("C0");
                                    }
                                }
                                // Freezing units entry, the last label checked for each header
                                // match.
                                if (listReturn[y].typeDt == "UNIDADES DE LAS CONGELACIONES" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Freezing" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    if (opts.isComparative && ((Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) >= Convert.ToDateTime(opts.dateFromComparative)) && (Convert.ToDateTime(tableResult.Rows[x]["DateDay"]) <= Convert.ToDateTime(opts.dateToComparative))))
                                    {
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        // Comparative Freezing count, added as an integer to the
                                        // text total.
                                        listReturn[y].AcomulatedValueComparatives = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValueComparatives) +Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    }
                                    else
                                    {
                                        listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                        listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Orders the entries by intOrden before returning them.
            List<eProjectionAutomaticDebitsOptions.attr> newlistReturn = new List<eProjectionAutomaticDebitsOptions.attr>();
            if (listReturn != null)
            {
                // OrderBy is stable, so entries sharing an intOrden keep the order in which rows
                // first created them, with the value label before the units label for each branch.
                newlistReturn = listReturn.OrderBy(p => p.intOrden).ToList();
                return newlistReturn;
            }
            else
            {
                return listReturn;
            }

        }

        /// <summary>
        /// Builds the graph data with the same fetch, headers, entries and row matching as
        /// getMainProjection. Cells here keep the raw TotalValue or NumberOfRegister text, and
        /// every matching row adds to the main totals whatever its date. The page method for this
        /// view sets isConsolidated to true before calling.
        /// </summary>
        public List<eProjectionAutomaticDebitsOptions.attr> getMainProjectionGraph(int cdgimnasio, eProjectionAutomaticDebitsOptions.options opts)
        {
            listReturn = new List<eProjectionAutomaticDebitsOptions.attr>();
            ObjSession Empleado = new ObjSession();
            DataTable tableResult = new DataTable("tableResult");
            DataTable tableResult2 = new DataTable("tableResult2");

            InformeBll informeBl = new InformeBll(cdgimnasio);

            // Main-period rows, requested the same way as in the table view.
            tableResult = informeBl.RptProjectionAutomaticDebits(opts.dateFrom.ToString("yyyyMMdd"), opts.dateTo.ToString("yyyyMMdd"), cdgimnasio, opts.idBranch, opts.isConsolidated);

            // The comparative query runs only on request; otherwise tableResult2 stays empty.
            if (opts.isComparative)
            {
                tableResult2 = informeBl.RptProjectionAutomaticDebits(opts.dateFromComparative.ToString("yyyyMMdd"), opts.dateToComparative.ToString("yyyyMMdd"), cdgimnasio, opts.idBranch, opts.isConsolidated);
            }

            // As in the table view, nothing is built and an empty list is returned when the main
            // period has no rows.
            if (tableResult.Rows.Count > 0)
            {
                TimeSpan Diff_dates = opts.dateFrom - opts.dateTo;
                int Days = Diff_dates.Days;
                // Same day-of-month walk as the table view. The headers must match the dd/MM/yyyy
                // text for the fill phase to find their cells.
                for (int o = opts.dateFrom.Day; o <= opts.dateTo.Day; o++)
                {
                    string currMonth = "";
                    string currYear = Convert.ToString(opts.dateFrom.Year);
                    string currDay;
                    if (o < 10)
                    {
                        currDay = "0" + o.ToString().Trim();
                    }
                    else
                    {
                        currDay = o.ToString().Trim();
                    }
                    if (opts.dateFrom.Month < 10)
                    {
                        currMonth = "0" + Convert.ToString(opts.dateFrom.Month);
                    }
                    else
                    {
                        currMonth = Convert.ToString(opts.dateFrom.Month);
                    }
                    // Each header gets a matching "0" in Values at the same index.
                    Dates.Add(currDay + "/" + currMonth + "/" + currYear);
                    Values.Add("0");
                }
                // Comparative days are appended only when that query ran and returned rows.
                if (tableResult2.Rows.Count > 0)
                {
                    TimeSpan Diff_datesComparative = opts.dateFromComparative - opts.dateToComparative;
                    int DaysComparative = Diff_dates.Days;
                    // Walks the comparative day numbers, taking the month and year from
                    // dateFromComparative.
                    for (int o = opts.dateFromComparative.Day; o <= opts.dateToComparative.Day; o++)
                    {
                        string currMonth = "";
                        string currYear = Convert.ToString(opts.dateFromComparative.Year);
                        string currDay;
                        if (o < 10)
                        {
                            currDay = "0" + o.ToString().Trim();
                        }
                        else
                        {
                            currDay = o.ToString().Trim();
                        }
                        if (opts.dateFromComparative.Month < 10)
                        {
                            currMonth = "0" + Convert.ToString(opts.dateFromComparative.Month);
                        }
                        else
                        {
                            currMonth = Convert.ToString(opts.dateFromComparative.Month);
                        }
                        Dates.Add(currDay + "/" + currMonth + "/" + currYear);
                        Values.Add("0");
                    }

                }

                // Combines the headers and rows of both periods as in the table view: headers
                // sorted as text, tables merged, then a DateDay sort and a distinct copy.
                if (opts.isComparative)
                {
                    Dates = Dates.OrderBy(o => o).ToList();

                    // The comparative rows join the main table. With no split in the fill phase
                    // below, they add to the same totals.
                    tableResult.Merge(tableResult2);

                    tableResult.DefaultView.Sort = "DateDay asc";
                    tableResult = tableResult.DefaultView.ToTable(true);
                }

                // Creates the money and units entries for each branch and type through
                // AddRegistersToListReturn, with the same intOrden values as the table view.
                foreach (DataRow row in tableResult.Rows)
                {
                    eProjectionAutomaticDebitsOptions.ListDataValues ValuesDatesList = new eProjectionAutomaticDebitsOptions.ListDataValues();
                    // Shares the field lists here; AddRegistersToListReturn makes the per-entry
                    // copies.
                    ValuesDatesList.headers = Dates;
                    ValuesDatesList.values = Values;

                    eProjectionAutomaticDebitsOptions.ListDataValues ValuesDatesListFinal = new eProjectionAutomaticDebitsOptions.ListDataValues();
                    List<string> list3 = new List<string>();
                    ValuesDatesListFinal.headers = new List<string>();
                    ValuesDatesListFinal.values = new List<string>();
                    foreach (string item in ValuesDatesList.headers)
                    {
                        ValuesDatesListFinal.headers.Add(item);
                    }
                    foreach (string item in ValuesDatesList.values)
                    {
                        ValuesDatesListFinal.values.Add(item);
                    }

                    // A non-numeric BranchID or Compliance throws a FormatException here as well.
                    int BranchIDValue = Convert.ToInt32(row["BranchID"].ToString());
                    string BranchNameValue = row["BranchName"].ToString();
                    decimal ComplianceValue = Convert.ToDecimal(row["Compliance"].ToString());

                    // Types not listed in the cases create no entries, as in the table view.
                    switch (row["typeDt"].ToString().Trim())
                    {
                        case "Projection":
                            AddRegistersToListReturn(ValuesDatesListFinal, BranchIDValue, BranchNameValue, "PROYECCIÓN DE INGRESOS", ComplianceValue, 1);
                            AddRegistersToListReturn(ValuesDatesListFinal, BranchIDValue, BranchNameValue, "PROYECCIÓN DE UNIDADES", ComplianceValue, 1);
                            break;
                        case "collection":
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "INGRESOS RECAUDADOS", ComplianceValue, 2);
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "UNIDADES RECAUDADAS", ComplianceValue, 2);
                            break;
                        case "Carter":
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "VALOR DE LA CARTERA", ComplianceValue, 3);
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "UNIDADES EN CARTERA", ComplianceValue, 3);
                            break;
                        case "cancellations":
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "VALOR DE LAS CANCELACIONES", ComplianceValue, 4);
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "UNIDADES CANCELADAS", ComplianceValue, 4);
                            break;
                        case "Freezing":
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "VALOR DE LAS CONGELACIONES", ComplianceValue, 5);
                            AddRegistersToListReturn(ValuesDatesList, BranchIDValue, BranchNameValue, "UNIDADES DE LAS CONGELACIONES", ComplianceValue, 5);
                            break;
                    }
                }
            }
            // Fill phase without a comparative split: each matching row writes its cell and adds
            // to AcomulatedValue.
            if (tableResult.Rows.Count > 0)
            {
                for (int x = 0; x < tableResult.Rows.Count; x++)
                {
                    for (int y = 0; y < listReturn.Count; y++)
                    {
                        for (int z = 0; z < listReturn[y].ValuesDates.headers.Count; z++)
                        {
                            // Matches a row to the cell whose header text equals its DateDay
                            // formatted as dd/MM/yyyy.
                            if (listReturn[y].ValuesDates.headers[z].ToString().Trim() == Convert.ToDateTime(tableResult.Rows[x]["DateDay"]).ToString("dd/MM/yyyy"))
                            {
                                // Money labels add TotalValue to the double sum
                                // AcomulatedValueValues and to the integer text in
                                // AcomulatedValue.
                                if (listReturn[y].typeDt == "PROYECCIÓN DE INGRESOS" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Projection" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueValues = listReturn[y].AcomulatedValueValues + Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim());
                                    // The cell keeps the trimmed TotalValue text unchanged, so the
                                    // chart receives a plain number rather than currency text.
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["TotalValue"].ToString().Trim();
                                    // The raw TotalValue text is read as a double and rounded
                                    // to an integer before it is added. A total past int range
                                    // throws OverflowException.
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(Convert.ToDouble(listReturn[y].ValuesDates.values[z])));
                                }
                                // Unit labels store the raw count. AcomulatedValueUnites takes
                                // this row's count, while AcomulatedValue adds it to the running
                                // integer text.
                                if (listReturn[y].typeDt == "PROYECCIÓN DE UNIDADES" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Projection" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueUnites = Convert.ToDouble(tableResult.Rows[x]["NumberOfRegister"].ToString().Trim());
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                }
                                // Cancellation value entry, handled like projection income in this
                                // view.
                                if (listReturn[y].typeDt == "VALOR DE LAS CANCELACIONES" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "cancellations" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueValues = listReturn[y].AcomulatedValueValues + Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim());
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["TotalValue"].ToString().Trim();
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(Convert.ToDouble(listReturn[y].ValuesDates.values[z])));
                                }
                                // Cancellation units entry, with the count stored raw.
                                if (listReturn[y].typeDt == "UNIDADES CANCELADAS" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "cancellations" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueUnites = Convert.ToDouble(tableResult.Rows[x]["NumberOfRegister"].ToString().Trim());
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                }
                                // Collection value entry, adding the rounded TotalValue to the
                                // integer text total.
                                if (listReturn[y].typeDt == "INGRESOS RECAUDADOS" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "collection" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueValues = listReturn[y].AcomulatedValueValues + Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim());
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["TotalValue"].ToString().Trim();
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(Convert.ToDouble(listReturn[y].ValuesDates.values[z])));
                                }
                                // Collection units entry.
                                if (listReturn[y].typeDt == "UNIDADES RECAUDADAS" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "collection" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueUnites = Convert.ToDouble(tableResult.Rows[x]["NumberOfRegister"].ToString().Trim());
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                }
                                // Carter value entry.
                                if (listReturn[y].typeDt == "VALOR DE LA CARTERA" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Carter" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueValues = listReturn[y].AcomulatedValueValues + Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim());
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["TotalValue"].ToString().Trim();
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(Convert.ToDouble(listReturn[y].ValuesDates.values[z])));
                                }
                                // Carter units entry.
                                if (listReturn[y].typeDt == "UNIDADES EN CARTERA" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Carter" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueUnites = Convert.ToDouble(tableResult.Rows[x]["NumberOfRegister"].ToString().Trim());
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                }
                                // Freezing value entry.
                                if (listReturn[y].typeDt == "VALOR DE LAS CONGELACIONES" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Freezing" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueValues = listReturn[y].AcomulatedValueValues + Convert.ToDouble(tableResult.Rows[x]["TotalValue"].ToString().Trim());
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["TotalValue"].ToString().Trim();
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(Convert.ToDouble(listReturn[y].ValuesDates.values[z])));
                                }
                                // Freezing units entry, the last label checked for each header
                                // match.
                                if (listReturn[y].typeDt == "UNIDADES DE LAS CONGELACIONES" && tableResult.Rows[x]["TypeDt"].ToString().Trim() == "Freezing" && tableResult.Rows[x]["BranchName"].ToString().Trim() == listReturn[y].BranchName)
                                {
                                    listReturn[y].AcomulatedValueUnites = Convert.ToDouble(tableResult.Rows[x]["NumberOfRegister"].ToString().Trim());
                                    listReturn[y].ValuesDates.values[z] = tableResult.Rows[x]["NumberOfRegister"].ToString().Trim();
                                    listReturn[y].AcomulatedValue = Convert.ToString(Convert.ToInt32(listReturn[y].AcomulatedValue) + Convert.ToInt32(tableResult.Rows[x]["NumberOfRegister"]));
                                }
                            }
                        }
                    }
                }
            }
            // Returns the entries ordered by intOrden, in the same way as the table view.
            List<eProjectionAutomaticDebitsOptions.attr> newlistReturn = new List<eProjectionAutomaticDebitsOptions.attr>();
            if (listReturn != null)
            {
                newlistReturn = listReturn.OrderBy(p => p.intOrden).ToList();
                return newlistReturn;
            }
            else
            {
                return listReturn;
            }

        }


        /// <summary>
        /// Adds one entry for the label and branch unless an entry with the same trimmed typeDt and
        /// BranchID already exists. The new entry gets its own copies of the header and value
        /// lists, so filling one entry's cells never changes another's.
        /// </summary>
        private void AddRegistersToListReturn(eProjectionAutomaticDebitsOptions.ListDataValues ValuesDatesList, int BranchIDValue, string BranchNameValue, string typeRegister, decimal ComplianceValue, int intOrden)
        {
            // Scans every existing entry; a match on label and BranchID marks the pair as already
            // present. Branch names are not compared here.
            bool swadded = false;
            for (int y = 0; y < listReturn.Count; y++)
            {
                if (listReturn[y].typeDt.ToString().Trim() == typeRegister.Trim() && listReturn[y].BranchID == BranchIDValue)
                {
                    swadded = true;
                }
            }

            // Only a new label-and-branch pair is added. Repeats from later rows are ignored,
            // which keeps the BranchName and Compliance of the first row.
            if (swadded == false)
            {
                eProjectionAutomaticDebitsOptions.ListDataValues ValuesDatesListFinal = new eProjectionAutomaticDebitsOptions.ListDataValues();
                List<string> list3 = new List<string>();
                ValuesDatesListFinal.headers = new List<string>();
                ValuesDatesListFinal.values = new List<string>();
                // Copies item by item. Strings cannot be changed in place, so copying the lists is
                // enough to keep each entry's cells independent.
                foreach (string item in ValuesDatesList.headers)
                {
                    ValuesDatesListFinal.headers.Add(item);
                }
                foreach (string item in ValuesDatesList.values)
                {
                    ValuesDatesListFinal.values.Add(item);
                }
                // Totals start as "0" so the first addition in the fill phase can parse them. Each
                // entry's intOrden later drives the final ordering.
                listReturn.Add(new eProjectionAutomaticDebitsOptions.attr
                {
                    typeDt = typeRegister, 
                    BranchID = BranchIDValue,
                    BranchName = BranchNameValue,
                    ValuesDates = ValuesDatesListFinal,
                    AcomulatedValue = "0",
                    AcomulatedValueComparatives = "0",
                    Compliance = ComplianceValue,
                    intOrden = intOrden
                });
            }
        }

        /// <summary>
        /// Page method for the table view, callable from client script. The returned list is
        /// serialized back to the caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eProjectionAutomaticDebitsOptions.attr> getMainProjectionServer(eProjectionAutomaticDebitsOptions.options opts)
        {
            ObjSession Empleado = new ObjSession();
            ProjectionAutomaticDebits oRpt = new ProjectionAutomaticDebits();

            // Reads the employee stored in session state under "Empleado". The cast throws if an
            // object of another type is stored there.
            Empleado = (ObjSession)HttpContext.Current.Session["Empleado"];

            // A missing session ends the call with an exception whose message is "DeadSession",
            // which the client receives as the error.
            if (Empleado == null) throw new Exception("DeadSession");

            // Each call uses a new page instance, so Dates, Values and listReturn start empty.
            return oRpt.getMainProjection(Empleado.cdgimnasio, opts);
        }

        /// <summary>
        /// Page method for the graph view, also callable from client script.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eProjectionAutomaticDebitsOptions.attr> getMainProjectionServerGraph(eProjectionAutomaticDebitsOptions.options opts)
        {
            ObjSession Empleado = new ObjSession();
            ProjectionAutomaticDebits oRpt = new ProjectionAutomaticDebits();

            Empleado = (ObjSession)HttpContext.Current.Session["Empleado"];

            // Same session check as the table view; a missing employee ends the call with
            // "DeadSession".
            if (Empleado == null) throw new Exception("DeadSession");

            // The graph always requests consolidated data, replacing whatever value the client
            // sent.
            opts.isConsolidated = true;

            // Passes the session's cdgimnasio and the adjusted options to the graph builder on a
            // new page instance.
            return oRpt.getMainProjectionGraph(Empleado.cdgimnasio, opts);
        }

    }

}
