/*
 * Holds a single shared set of message strings, read once from a key-to-text dictionary. Callers
 * store that dictionary in the static TranslationValues, then read Instance. The first read of
 * Instance runs the private constructor through the lazy factory. The constructor copies the text
 * for each named key into a public string field of the same name, so later code reads, for
 * example, Instance.MSGERROR instead of looking up the dictionary. The one method forwards to an
 * ITranslateHelper, which callers must assign to Utilities on that same instance before calling
 * it.
 */
using System;
using System.Collections.Generic;

namespace Weltador.Application.Br.Util
{
    /// <summary>
    /// Sealed, with only a private constructor, so the lazy factory at the bottom of the class is
    /// the only place an instance is created. Every reader of Instance shares that one object and
    /// its field values.
    /// </summary>
    public sealed class Translations
    {
		/// <summary>
		/// Fills the fields from the given dictionary in one pass, and each field is written here
		/// only once. A key missing from the dictionary leaves its field null; the constructor does
		/// not throw for it. Example: if the dictionary holds only "MSGERROR" mapped to "Error
		/// text", then afterwards MSGERROR is "Error text" and MSGREPORT and every other field is
		/// null.
		/// </summary>
		private Translations(IDictionary<string, string> translations)
		{
			// Without this check, the first TryGetValue call below would throw a
			// NullReferenceException when Instance is read before TranslationValues has been set.
			// With it, an unset dictionary gives an instance whose message fields are all null.
			if (translations == null)
			{
				// The fallback dictionary uses the default string comparer, which is ordinal and
				// case-sensitive. It is empty, so every lookup below misses.
				translations = new Dictionary<string, string>();
			}

			// Writes the dictionary actually used back to the static property. After construction
			// TranslationValues is therefore never null, even if it was null before, and it refers
			// to the same object the fields were read from. Later changes to the contents of that
			// dictionary show through TranslationValues but do not change any field.
			TranslationValues = translations;

			// TryGetValue writes straight into the field through out. On a miss it writes the
			// default string value, null. A key that is present with a null value also gives null,
			// so callers must treat null as "no text" in both cases. Key matching follows the
			// comparer of the supplied dictionary, not a rule of this class.
			translations.TryGetValue("MSGREPORTEXCEPTION", out this.MSGREPORTEXCEPTION);
			
			// Each lookup is independent of the others, so the order of these lines has no effect.
			// In each call the key string is spelled the same as the field it fills. To add a
			// message, declare a field and add a matching lookup here; a field without a lookup
			// stays null.
			translations.TryGetValue("MSGRESPONSELOGERROR", out this.MSGRESPONSELOGERROR);
			translations.TryGetValue("MSGMAXCOLUMNS", out this.MSGMAXCOLUMNS);
			translations.TryGetValue("MSGMAXROWS", out this.MSGMAXROWS);
			translations.TryGetValue("MSGCHARTSERIESFAIL", out this.MSGCHARTSERIESFAIL);
			translations.TryGetValue("MSGLOVFNCPARAMTYPE", out this.MSGLOVFNCPARAMTYPE);
			translations.TryGetValue("MSGOPTIONS", out this.MSGOPTIONS);
			translations.TryGetValue("MSGSSHEETREPEATER", out this.MSGSSHEETREPEATER);
			translations.TryGetValue("MSGSTRUCTUREREPEATER", out this.MSGSTRUCTUREREPEATER);
			translations.TryGetValue("MSGVIRROWREPEATER", out this.MSGVIRROWREPEATER);
			translations.TryGetValue("MSGVIRCOLREPEATER", out this.MSGVIRCOLREPEATER);
			translations.TryGetValue("MSGROWREPEATER", out this.MSGROWREPEATER);
			translations.TryGetValue("MSGCOLREPEATER", out this.MSGCOLREPEATER);
			translations.TryGetValue("MSGPARAMTREEVALUE", out this.MSGPARAMTREEVALUE);
			translations.TryGetValue("MSGLOVPARAMTYPE", out this.MSGLOVPARAMTYPE);
			translations.TryGetValue("MSGDISPLAYITEM", out this.MSGDISPLAYITEM);
			translations.TryGetValue("MSGDESIGNSHEET", out this.MSGDESIGNSHEET);
			translations.TryGetValue("MSGREPORT", out this.MSGREPORT);
			translations.TryGetValue("MSGPIVOTFACTCRITERIA", out this.MSGPIVOTFACTCRITERIA);
			translations.TryGetValue("MSGPIVOT", out this.MSGPIVOT);
			translations.TryGetValue("MSGRPTSERIALIZERMISSINGCONS", out this.MSGRPTSERIALIZERMISSINGCONS);
			translations.TryGetValue("MSGDESIGNCELL", out this.MSGDESIGNCELL);
			translations.TryGetValue("MSGCRITERIA", out this.MSGCRITERIA);
			translations.TryGetValue("MSGDRILLDOWNTABNAME", out this.MSGDRILLDOWNTABNAME);
			translations.TryGetValue("MSGWRITEBACKTABNAME", out this.MSGWRITEBACKTABNAME);
			translations.TryGetValue("MENUITEMZOOMIN", out this.MENUITEMZOOMIN);
			translations.TryGetValue("MSGREPORTGRIDDESIGNCOLUMN", out this.MSGREPORTGRIDDESIGNCOLUMN);
			translations.TryGetValue("MSGREPORTGRIDDESIGNROW", out this.MSGREPORTGRIDDESIGNROW);
			translations.TryGetValue("MSGASSERTIONFAILED", out this.MSGASSERTIONFAILED);
			translations.TryGetValue("MSGVIRTUALSHEETPRINTEXP", out this.MSGVIRTUALSHEETPRINTEXP);
			translations.TryGetValue("MSGVIRTUALSHEETFORMULAERROR", out this.MSGVIRTUALSHEETFORMULAERROR);
			translations.TryGetValue("MSGERROR", out this.MSGERROR);
			translations.TryGetValue("MSGERRORPARAMEDITABILITY", out this.MSGERRORPARAMEDITABILITY);
			translations.TryGetValue("MSGERRORPARAMVISIBILTY", out this.MSGERRORPARAMVISIBILTY);
			translations.TryGetValue("MSGERRORPARAMMULTIVALUE", out this.MSGERRORPARAMMULTIVALUE);
			translations.TryGetValue("MSGERRORPARAMTYPE", out this.MSGERRORPARAMTYPE);
			translations.TryGetValue("MSGERRORPARAMNAME", out this.MSGERRORPARAMNAME);
			translations.TryGetValue("MSGERRORPARAMDESC", out this.MSGERRORPARAMDESC);
			translations.TryGetValue("MSGERRORPARAMPROMPTEXT", out this.MSGERRORPARAMPROMPTEXT);
			translations.TryGetValue("MSGERRORPARAMPDISPLAYITEM", out this.MSGERRORPARAMPDISPLAYITEM);
			translations.TryGetValue("MSGERRORPARAMPDEFAULTVALUE", out this.MSGERRORPARAMPDEFAULTVALUE);
			translations.TryGetValue("MSGERRORPARAMPDISPLAYORDER", out this.MSGERRORPARAMPDISPLAYORDER);
			translations.TryGetValue("MSGERRORPARAMPCOPYVALUE", out this.MSGERRORPARAMPCOPYVALUE);
			translations.TryGetValue("MSGDISPLAYITEMPARAM", out this.MSGDISPLAYITEMPARAM);
			translations.TryGetValue("MSGSTRCONSTANTPARAM", out this.MSGSTRCONSTANTPARAM);
			translations.TryGetValue("MSGNUMBERCONSTANTPARAM", out this.MSGNUMBERCONSTANTPARAM);
			translations.TryGetValue("MSGDATECONSTANTPARAM", out this.MSGDATECONSTANTPARAM);
			translations.TryGetValue("MSGRPTPARAMETERNAMERQD", out this.MSGRPTPARAMETERNAMERQD);
			translations.TryGetValue("MSGDATASETFIELDNOTEXIST", out this.MSGDATASETFIELDNOTEXIST);
			translations.TryGetValue("MSGRPTPARAMETERNAMEERROR", out this.MSGRPTPARAMETERNAMEERROR);
			translations.TryGetValue("MSGPARAMNOTSAVED", out this.MSGPARAMNOTSAVED);
			translations.TryGetValue("MSGFUNCTIONDOESNOTEXIST", out this.MSGFUNCTIONDOESNOTEXIST);
			translations.TryGetValue("MSGREPORTPARAMETERTYPE", out this.MSGREPORTPARAMETERTYPE);
			translations.TryGetValue("MSGMETEDATAITEMTYPE", out this.MSGMETEDATAITEMTYPE);
			translations.TryGetValue("MSGDETAILDISPLAYITEMTYPE", out this.MSGDETAILDISPLAYITEMTYPE);
			translations.TryGetValue("MSGDATASOURCEPARENTNOTFOUND", out this.MSGDATASOURCEPARENTNOTFOUND);
			translations.TryGetValue("MSGFACTITEMSFOLDERNAME", out this.MSGFACTITEMSFOLDERNAME);
			translations.TryGetValue("MSGPARAMNAMEBLANK", out this.MSGPARAMNAMEBLANK);
			// Numbered keys such as these two are looked up separately. Nothing joins them, and
			// one can be present while the other is missing.
			translations.TryGetValue("MSGPARAMNAMEERROR1", out this.MSGPARAMNAMEERROR1);
			translations.TryGetValue("MSGPARAMNAMEERROR2", out this.MSGPARAMNAMEERROR2);
			translations.TryGetValue("MSGPARAMNAME", out this.MSGPARAMNAME);
			translations.TryGetValue("MSGPARAMCSVINVALID", out this.MSGPARAMCSVINVALID);
			translations.TryGetValue("MSGPARAMGLOBALINVALID", out this.MSGPARAMGLOBALINVALID);
			translations.TryGetValue("MSGAPPLICATIONNAME", out this.MSGAPPLICATIONNAME);
			translations.TryGetValue("MSGPARAMINVALIDNUMBERFMT", out this.MSGPARAMINVALIDNUMBERFMT);
			translations.TryGetValue("MSGPARAMINVALIDDATE", out this.MSGPARAMINVALIDDATE);
			translations.TryGetValue("MSGCRITERIAPSRDATETYPEMISMATCH", out this.MSGCRITERIAPSRDATETYPEMISMATCH);
			translations.TryGetValue("MSGGENPSRINVALIDFORMULAEND", out this.MSGGENPSRINVALIDFORMULAEND);
			translations.TryGetValue("MSGCRITERIAPSRUNKNOWNOPERATOR", out this.MSGCRITERIAPSRUNKNOWNOPERATOR);
			translations.TryGetValue("MSGCRITERIAPSROPERATOREXPECTED", out this.MSGCRITERIAPSROPERATOREXPECTED);
			translations.TryGetValue("MSGCRITERIAPSRILLEGALOPERATOR", out this.MSGCRITERIAPSRILLEGALOPERATOR);
			translations.TryGetValue("MSGCRITERIAPSRSYNTAXERRROR", out this.MSGCRITERIAPSRSYNTAXERRROR);
			translations.TryGetValue("MSGCRITERIAPSRUNEXPECTEDOPERATOR", out this.MSGCRITERIAPSRUNEXPECTEDOPERATOR);
			translations.TryGetValue("MSGCRITERIAPSRNOPARAMETERS", out this.MSGCRITERIAPSRNOPARAMETERS);
			translations.TryGetValue("MSGCRITERIAPSRVALUEEXPECTED", out this.MSGCRITERIAPSRVALUEEXPECTED);
			translations.TryGetValue("MSGCRITERIAPSRPARAMETERNAMEEXPECTED", out this.MSGCRITERIAPSRPARAMETERNAMEEXPECTED);
			translations.TryGetValue("MSGCRITERIAPSRPARAMDOESNOTEXIST", out this.MSGCRITERIAPSRPARAMDOESNOTEXIST);
			translations.TryGetValue("MSGCRITERIAPSRPARAMTYPEMISMATCH", out this.MSGCRITERIAPSRPARAMTYPEMISMATCH);
			translations.TryGetValue("MSGINCOMPETIBLEPARAM", out this.MSGINCOMPETIBLEPARAM);
			translations.TryGetValue("MSGCRITERIACSVNAMEEXPECTED", out this.MSGCRITERIACSVNAMEEXPECTED);
			translations.TryGetValue("MSGCRITERIACSVNOTFOUND", out this.MSGCRITERIACSVNOTFOUND);
			translations.TryGetValue("MSGCRITERIACSVINVALID", out this.MSGCRITERIACSVINVALID);
			translations.TryGetValue("MSGCRITERIADATATYPEDIFFERS", out this.MSGCRITERIADATATYPEDIFFERS);
			translations.TryGetValue("MSGCRITERIAPSRNUMBERTYPEMISMATCH", out this.MSGCRITERIAPSRNUMBERTYPEMISMATCH);
			translations.TryGetValue("MSGCRITERIAPSRUNEXPECTEDERROR", out this.MSGCRITERIAPSRUNEXPECTEDERROR);
			translations.TryGetValue("MSGCRITERIAPSRSTRINGTYPEMISMATCH", out this.MSGCRITERIAPSRSTRINGTYPEMISMATCH);
			translations.TryGetValue("MSGCRITERIAROWFIELDNOTEXIST", out this.MSGCRITERIAROWFIELDNOTEXIST);
			translations.TryGetValue("MSGCRITERIAPSROPERATORNOTALLOWED", out this.MSGCRITERIAPSROPERATORNOTALLOWED);
			translations.TryGetValue("MSGCRITERIAPSRNOTADIMORFACT", out this.MSGCRITERIAPSRNOTADIMORFACT);
			translations.TryGetValue("MSGDATASETFIELDNOTFOUND", out this.MSGDATASETFIELDNOTFOUND);
			translations.TryGetValue("MSGCELLKEYTYPE", out this.MSGCELLKEYTYPE);
			translations.TryGetValue("MSGRANGESPANSREPEATER", out this.MSGRANGESPANSREPEATER);
			translations.TryGetValue("MSGREPEATERSORTODERASC", out this.MSGREPEATERSORTODERASC);
			translations.TryGetValue("MSGDESIGNCOLUMNPREFIX", out this.MSGDESIGNCOLUMNPREFIX);
			translations.TryGetValue("MSGDESIGNROWPREFIX", out this.MSGDESIGNROWPREFIX);
			translations.TryGetValue("MSGDESIGNROWTYPE", out this.MSGDESIGNROWTYPE);
			translations.TryGetValue("MSGOVERLAP", out this.MSGOVERLAP);
			translations.TryGetValue("MSGDESIGNROWNAMENULL", out this.MSGDESIGNROWNAMENULL);
			translations.TryGetValue("MSGDESIGNCOLUMNAMENULL", out this.MSGDESIGNCOLUMNAMENULL);
			translations.TryGetValue("MSGDYNAMICNOTSUPPORTED", out this.MSGDYNAMICNOTSUPPORTED);
			translations.TryGetValue("MSGDYNAMICREPPERROW", out this.MSGDYNAMICREPPERROW);
			translations.TryGetValue("MSGBASICREPEATERNOTALLOWED", out this.MSGBASICREPEATERNOTALLOWED);
			translations.TryGetValue("MSGNONESTEDREPEATER", out this.MSGNONESTEDREPEATER);
			translations.TryGetValue("MSGCRITERIAROWITEMUSEDTWICE", out this.MSGCRITERIAROWITEMUSEDTWICE);
			translations.TryGetValue("MSGCRITERIAROWDIMFACTNOTFOUND", out this.MSGCRITERIAROWDIMFACTNOTFOUND);
			translations.TryGetValue("MSGCRITERIAROWDIMFACTFIELD", out this.MSGCRITERIAROWDIMFACTFIELD);
			translations.TryGetValue("MSGCRITERIAROWPARAMETEROBSOLETE", out this.MSGCRITERIAROWPARAMETEROBSOLETE);
			translations.TryGetValue("MSGINCOMPLETECRITERIA", out this.MSGINCOMPLETECRITERIA);
			translations.TryGetValue("MSGDATASETMIXDATASOURCE", out this.MSGDATASETMIXDATASOURCE);
			translations.TryGetValue("MSGDATASETDIMENSIONNOTFOUND", out this.MSGDATASETDIMENSIONNOTFOUND);
			translations.TryGetValue("MSGWRITEBACKGRNOTIMPLEMENTED", out this.MSGWRITEBACKGRNOTIMPLEMENTED);
			translations.TryGetValue("MSGKEYVALUEFIELDVALUERQD", out this.MSGKEYVALUEFIELDVALUERQD);
			translations.TryGetValue("MSGWBDIFFCONFIGURATIONWARN", out this.MSGWBDIFFCONFIGURATIONWARN);
			translations.TryGetValue("MSGDESIGNROWCOPYOF", out this.MSGDESIGNROWCOPYOF);
			translations.TryGetValue("MSGDESIGNROWNAMEDUPLICATE", out this.MSGDESIGNROWNAMEDUPLICATE);
			translations.TryGetValue("MSGDESIGNCOLUMNNAMEDUPLICATE", out this.MSGDESIGNCOLUMNNAMEDUPLICATE);
			translations.TryGetValue("MSGTRANSWBCELLFORMULA", out this.MSGTRANSWBCELLFORMULA);
			translations.TryGetValue("MSGTRANSWBMULTIPLESEG", out this.MSGTRANSWBMULTIPLESEG);
			translations.TryGetValue("MSGWRITEBACKINVALIDFACT", out this.MSGWRITEBACKINVALIDFACT);
			translations.TryGetValue("MSGTRANSWBCELLFACTMAPMISMATCH", out this.MSGTRANSWBCELLFACTMAPMISMATCH);
			translations.TryGetValue("MSGWBDIFFISWARN", out this.MSGWBDIFFISWARN);
			translations.TryGetValue("MSGWRITEBACKUNKNOWNFACT", out this.MSGWRITEBACKUNKNOWNFACT);
			translations.TryGetValue("MSGWRITEBACKITEMNOTWRITEBACK", out this.MSGWRITEBACKITEMNOTWRITEBACK);
			translations.TryGetValue("MSGRPTSHEETWBGNOTFOUND", out this.MSGRPTSHEETWBGNOTFOUND);
			translations.TryGetValue("MSGDESIGNSECTIONDIMENSIONRQD", out this.MSGDESIGNSECTIONDIMENSIONRQD);
			translations.TryGetValue("MSGDESIGNSECTIONINVALIDINNERREPEATER", out this.MSGDESIGNSECTIONINVALIDINNERREPEATER);
			translations.TryGetValue("MSGDESIGNSECTIONSTOPRQD", out this.MSGDESIGNSECTIONSTOPRQD);
			translations.TryGetValue("MSGDESIGNSECTIONINLALIDSTOP", out this.MSGDESIGNSECTIONINLALIDSTOP);
			translations.TryGetValue("MSGDESIGNSECTIONSTARTRQD", out this.MSGDESIGNSECTIONSTARTRQD);
			translations.TryGetValue("MSGOVERLAPPDIFFER", out this.MSGOVERLAPPDIFFER);
			translations.TryGetValue("MSGENTERSTRUCTUREINFOR", out this.MSGENTERSTRUCTUREINFOR);
			translations.TryGetValue("MSGENTERSTRNODELEVELIFOR", out this.MSGENTERSTRNODELEVELIFOR);
			translations.TryGetValue("MSGBASICREPNOTALLOWEDSTRUCT", out this.MSGBASICREPNOTALLOWEDSTRUCT);
			translations.TryGetValue("MSGSELECTINSERTNEWVALUESFORWB", out this.MSGSELECTINSERTNEWVALUESFORWB);
			translations.TryGetValue("MSGREPORTCTLRTYPENOTIMPL", out this.MSGREPORTCTLRTYPENOTIMPL);
			translations.TryGetValue("MGSKEYVALUECOLUMNREPEATER", out this.MGSKEYVALUECOLUMNREPEATER);
			translations.TryGetValue("MGSKEYVALUEROWREPEATER", out this.MGSKEYVALUEROWREPEATER);
			translations.TryGetValue("MSGKEYVALUEILLEGALFORMAT", out this.MSGKEYVALUEILLEGALFORMAT);
			translations.TryGetValue("MSGKEYVALUENUMBERSYNTAXERROR", out this.MSGKEYVALUENUMBERSYNTAXERROR);
			translations.TryGetValue("MSGKEYVALUESTRINGSYNTAXERROR", out this.MSGKEYVALUESTRINGSYNTAXERROR);
			translations.TryGetValue("MSGERRORVERIONPROBLEM", out this.MSGERRORVERIONPROBLEM);
			translations.TryGetValue("MSGRPTCNTRLOBSOLETE", out this.MSGRPTCNTRLOBSOLETE);
			translations.TryGetValue("MSGWRITEBACKSTATUSCOLLECTED", out this.MSGWRITEBACKSTATUSCOLLECTED);
			translations.TryGetValue("MSGWRITEBACKSTATUSPOSTED", out this.MSGWRITEBACKSTATUSPOSTED);
			translations.TryGetValue("MSGWRITEBACKSTATUSPROCESSED", out this.MSGWRITEBACKSTATUSPROCESSED);
			translations.TryGetValue("MSGWRITEBACKSTATUSPROCESSEDERR", out this.MSGWRITEBACKSTATUSPROCESSEDERR);
			translations.TryGetValue("MSGXCELPSRUNEXPECTEDENDOFFILE", out this.MSGXCELPSRUNEXPECTEDENDOFFILE);
			translations.TryGetValue("MSGXCELPSRBINARYOPERATOREXP", out this.MSGXCELPSRBINARYOPERATOREXP);
			translations.TryGetValue("MSGXCELPSRUNEXPENDOFFORMULA", out this.MSGXCELPSRUNEXPENDOFFORMULA);
			translations.TryGetValue("MSGSTRUCTSHEETREP", out this.MSGSTRUCTSHEETREP);
			translations.TryGetValue("MSGVALIDATESHEETNAME", out this.MSGVALIDATESHEETNAME);
			translations.TryGetValue("MSGMEASURELIGHTREQD", out this.MSGMEASURELIGHTREQD);
			translations.TryGetValue("MSGDETAILITEMNOTFOUND", out this.MSGDETAILITEMNOTFOUND);
			translations.TryGetValue("ERRDATATABLEINPUTCELLINREPEATER", out this.ERRDATATABLEINPUTCELLINREPEATER);
			translations.TryGetValue("ERRDATATABLERANGEINREPEATER", out this.ERRDATATABLERANGEINREPEATER);
			translations.TryGetValue("MSGDYNAMICROWSPERSHEET", out this.MSGDYNAMICROWSPERSHEET);
			translations.TryGetValue("MSGERRORSWITCHUSAGE", out this.MSGERRORSWITCHUSAGE);
			translations.TryGetValue("MSGRPTCNTRLPRTCONTAINERRORS", out this.MSGRPTCNTRLPRTCONTAINERRORS);
			translations.TryGetValue("MSGSOURCETYPE", out this.MSGSOURCETYPE);
			translations.TryGetValue("MSGCONTINUWITHSELECTEDSOURCE", out this.MSGCONTINUWITHSELECTEDSOURCE);
			translations.TryGetValue("MSGCRITERIAERROR", out this.MSGCRITERIAERROR);
			translations.TryGetValue("MSGCRITERIAUNKNOWNFORMAT", out this.MSGCRITERIAUNKNOWNFORMAT);
			translations.TryGetValue("MSGDATASETCOUNTDOESNOTMATCHESULTSETDOESNOTMA", out this.MSGDATASETCOUNTDOESNOTMATCHESULTSETDOESNOTMA);
			translations.TryGetValue("MSGDATASETMISSINGFIELD", out this.MSGDATASETMISSINGFIELD);
			translations.TryGetValue("MSGRPTGENERATORUNKNOWNDS", out this.MSGRPTGENERATORUNKNOWNDS);
			translations.TryGetValue("MSGRPTCNTRLUNKNOWNTYPE", out this.MSGRPTCNTRLUNKNOWNTYPE);
			translations.TryGetValue("MSGRPTCNTRLDOUBLEPARSE", out this.MSGRPTCNTRLDOUBLEPARSE);
			translations.TryGetValue("MSGCONDFORMAPPLYERR", out this.MSGCONDFORMAPPLYERR);
			// These three numbered keys are also separate lookups. Any of them may be null on its
			// own, depending on which keys the dictionary holds.
			translations.TryGetValue("MSGBAPIVOTNOTSUPPORTED1", out this.MSGBAPIVOTNOTSUPPORTED1);
			translations.TryGetValue("MSGBAPIVOTNOTSUPPORTED2", out this.MSGBAPIVOTNOTSUPPORTED2);
			translations.TryGetValue("MSGBAPIVOTNOTSUPPORTED3", out this.MSGBAPIVOTNOTSUPPORTED3);
			translations.TryGetValue("MSGSERVERROWLIMITREACHED", out this.MSGSERVERROWLIMITREACHED);
			translations.TryGetValue("MSGCONTINUEMAXSHEETS", out this.MSGCONTINUEMAXSHEETS);
			translations.TryGetValue("MSGVALUEGENINSVR", out this.MSGVALUEGENINSVR);
			translations.TryGetValue("MSGRECURSIVEPARAMETER", out this.MSGRECURSIVEPARAMETER);
			translations.TryGetValue("MSGERRORFIXEDSHEET", out this.MSGERRORFIXEDSHEET);
			translations.TryGetValue("MSGTRANSWBCOMPAREDBVAL", out this.MSGTRANSWBCOMPAREDBVAL);
			translations.TryGetValue("MSGSYSTEMACCESSVIOLATION", out this.MSGSYSTEMACCESSVIOLATION);
			// This is the last read of the dictionary by this class. Nothing later reloads the
			// fields, so a dictionary assigned or filled after the first read of Instance never
			// reaches them.
			translations.TryGetValue("MSGBULKSAVEREPUBLISH", out this.MSGBULKSAVEREPUBLISH);
		}

		/// <summary>
		/// Returns whatever the assigned helper returns for the given string. It does not use the
		/// dictionary or the message fields. Utilities must be set on this instance first; while it
		/// is unset, the getter yields null and the call throws a NullReferenceException. The
		/// argument is passed through unchanged, so null handling is up to the helper.
		/// </summary>
		public string GetTranslatedUsedSourceType(string enumSourceType)
		{
			return this.Utilities.GetTranslatedUsedSourceType(enumSourceType);
		}

		/// <summary>
		/// The message fields are public and not readonly. They are null until the constructor
		/// runs, and the constructor may leave them null. Code that assigns to one of them changes
		/// the text for every user of the shared instance, because only one instance exists.
		/// </summary>
		public string MSGRPTSERIALIZERMISSINGCONS;
	
		

        public string MSGDESIGNCELL;

        public string MSGCRITERIA;

        public string MSGDRILLDOWNTABNAME;

        public string MSGWRITEBACKTABNAME;
        public string MENUITEMZOOMIN;

        public string MSGREPORTGRIDDESIGNCOLUMN;

        public string MSGREPORTGRIDDESIGNROW;

        public string MSGPIVOT;

        public string MSGPIVOTFACTCRITERIA;

        public string MSGREPORT;

        public string MSGDESIGNSHEET;

        public string MSGDISPLAYITEM;

        public string MSGLOVPARAMTYPE;

        public string MSGPARAMTREEVALUE;

        public string MSGCOLREPEATER;

        public string MSGROWREPEATER;

        public string MSGVIRCOLREPEATER;

        public string MSGVIRROWREPEATER;

        public string MSGSTRUCTUREREPEATER;

        public string MSGSSHEETREPEATER;

        public string MSGOPTIONS;

        public string MSGLOVFNCPARAMTYPE;

        /// <summary>
        /// Fields are declared in a different order from the lookups in the constructor. Since each
        /// field is set by name, the declaration order has no effect on which text lands where.
        /// </summary>
        public string MSGREPORTEXCEPTION;

        public string MSGASSERTIONFAILED;

        public string MSGVIRTUALSHEETPRINTEXP;

        public string MSGVIRTUALSHEETFORMULAERROR;

        public string MSGERROR;

        public string MSGERRORPARAMEDITABILITY;

        public string MSGERRORPARAMVISIBILTY;

        public string MSGERRORPARAMMULTIVALUE;

        public string MSGERRORPARAMTYPE;

        public string MSGERRORPARAMNAME;

        public string MSGERRORPARAMDESC;

        public string MSGERRORPARAMPROMPTEXT;

        public string MSGERRORPARAMPDISPLAYITEM;

        public string MSGERRORPARAMPDEFAULTVALUE;

        public string MSGERRORPARAMPDISPLAYORDER;

        public string MSGERRORPARAMPCOPYVALUE;

        public string MSGDISPLAYITEMPARAM;

        public string MSGSTRCONSTANTPARAM;

        public string MSGNUMBERCONSTANTPARAM;

        public string MSGDATECONSTANTPARAM;

        public string MSGRPTPARAMETERNAMERQD;

        public string MSGDATASETFIELDNOTEXIST;

        public string MSGRPTPARAMETERNAMEERROR;

        public string MSGPARAMNOTSAVED;

        public string MSGFUNCTIONDOESNOTEXIST;

        public string MSGREPORTPARAMETERTYPE;

        public string MSGMETEDATAITEMTYPE;

        public string MSGDETAILDISPLAYITEMTYPE;

        public string MSGDATASOURCEPARENTNOTFOUND;

        public string MSGFACTITEMSFOLDERNAME;

        public string MSGPARAMNAMEBLANK;

        /// <summary>
        /// Like the other fields, this one holds the raw dictionary text. Any placeholders inside
        /// that text are not filled in by this class.
        /// </summary>
        public string MSGPARAMNAMEERROR1;

        public string MSGPARAMNAMEERROR2;

        public string MSGPARAMNAME;

        public string MSGPARAMCSVINVALID;

        public string MSGPARAMGLOBALINVALID;

        public string MSGAPPLICATIONNAME;

        public string MSGPARAMINVALIDNUMBERFMT;

        public string MSGPARAMINVALIDDATE;

        public string MSGCRITERIAPSRDATETYPEMISMATCH;

        public string MSGGENPSRINVALIDFORMULAEND;

        public string MSGCRITERIAPSRUNKNOWNOPERATOR;

        public string MSGCRITERIAPSROPERATOREXPECTED;

        public string MSGCRITERIAPSRILLEGALOPERATOR;

        public string MSGCRITERIAPSRSYNTAXERRROR;

        public string MSGCRITERIAPSRUNEXPECTEDOPERATOR;

        public string MSGCRITERIAPSRNOPARAMETERS;

        public string MSGCRITERIAPSRVALUEEXPECTED;

        public string MSGCRITERIAPSRPARAMETERNAMEEXPECTED;

        public string MSGCRITERIAPSRPARAMDOESNOTEXIST;

        public string MSGCRITERIAPSRPARAMTYPEMISMATCH;

        public string MSGINCOMPETIBLEPARAM;

        public string MSGCRITERIACSVNAMEEXPECTED;

        public string MSGCRITERIACSVNOTFOUND;

        public string MSGCRITERIACSVINVALID;

        public string MSGCRITERIADATATYPEDIFFERS;

        public string MSGCRITERIAPSRNUMBERTYPEMISMATCH;

        public string MSGCRITERIAPSRUNEXPECTEDERROR;

        public string MSGCRITERIAPSRSTRINGTYPEMISMATCH;

        public string MSGCRITERIAROWFIELDNOTEXIST;

        public string MSGCRITERIAPSROPERATORNOTALLOWED;

        public string MSGCRITERIAPSRNOTADIMORFACT;

        public string MSGDATASETFIELDNOTFOUND;

        public string MSGCELLKEYTYPE;

        public string MSGRANGESPANSREPEATER;

        public string  MSGREPEATERSORTODERASC;

        public string MSGDESIGNCOLUMNPREFIX;

        public string MSGDESIGNROWPREFIX;

        public string MSGDESIGNROWTYPE;

        public string MSGOVERLAP;

        public string MSGDESIGNROWNAMENULL;

        public string MSGDESIGNCOLUMNAMENULL;

        public string MSGDYNAMICNOTSUPPORTED;

        public string MSGDYNAMICREPPERROW;

        public string MSGBASICREPEATERNOTALLOWED;

        public string MSGNONESTEDREPEATER;

        public string MSGCRITERIAROWITEMUSEDTWICE;

        public string MSGCRITERIAROWDIMFACTNOTFOUND;

        public string MSGCRITERIAROWDIMFACTFIELD;

        public string MSGCRITERIAROWPARAMETEROBSOLETE;

        public string MSGINCOMPLETECRITERIA;

        public string MSGDATASETMIXDATASOURCE;

        public string MSGDATASETDIMENSIONNOTFOUND;

        public string MSGWRITEBACKGRNOTIMPLEMENTED;

        public string MSGKEYVALUEFIELDVALUERQD;

        public string MSGWBDIFFCONFIGURATIONWARN;

        public string MSGDESIGNROWCOPYOF;

        public string MSGDESIGNROWNAMEDUPLICATE;

        public string MSGDESIGNCOLUMNNAMEDUPLICATE;

        public string MSGTRANSWBCELLFORMULA;

        public string MSGTRANSWBMULTIPLESEG;

        public string MSGWRITEBACKINVALIDFACT;

        public string MSGTRANSWBCELLFACTMAPMISMATCH;

        public string MSGWBDIFFISWARN;

        public string MSGWRITEBACKUNKNOWNFACT;

        public string MSGWRITEBACKITEMNOTWRITEBACK;

        public string MSGRPTSHEETWBGNOTFOUND;

        public string MSGDESIGNSECTIONDIMENSIONRQD;

        public string MSGDESIGNSECTIONSTARTRQD;

        public string MSGDESIGNSECTIONINVALIDINNERREPEATER;

        public string MSGDESIGNSECTIONSTOPRQD;

        public string MSGDESIGNSECTIONINLALIDSTOP;

        public string MSGOVERLAPPDIFFER;

        public string MSGENTERSTRUCTUREINFOR;

        public string MSGENTERSTRNODELEVELIFOR;

        public string MSGBASICREPNOTALLOWEDSTRUCT;

        public string MSGSELECTINSERTNEWVALUESFORWB;

        public string MSGREPORTCTLRTYPENOTIMPL;

        public string MGSKEYVALUECOLUMNREPEATER;

        public string MGSKEYVALUEROWREPEATER;

        public string MSGKEYVALUEILLEGALFORMAT;

        public string MSGKEYVALUENUMBERSYNTAXERROR;

        public string MSGKEYVALUESTRINGSYNTAXERROR;

        public string MSGERRORVERIONPROBLEM;

        public string MSGRPTCNTRLOBSOLETE;

        public string MSGWRITEBACKSTATUSCOLLECTED;

        public string MSGWRITEBACKSTATUSPOSTED;

        public string MSGWRITEBACKSTATUSPROCESSED;

        public string MSGWRITEBACKSTATUSPROCESSEDERR;

        public string MSGXCELPSRUNEXPECTEDENDOFFILE;

        public string MSGXCELPSRBINARYOPERATOREXP;

        public string MSGXCELPSRUNEXPENDOFFORMULA;

        public string MSGSTRUCTSHEETREP;

        public string MSGVALIDATESHEETNAME;

        public string MSGMEASURELIGHTREQD;

        public string MSGDETAILITEMNOTFOUND;

        public string ERRDATATABLEINPUTCELLINREPEATER;

        public string ERRDATATABLERANGEINREPEATER;

        public string MSGDYNAMICROWSPERSHEET;

        public string MSGERRORSWITCHUSAGE;

        public string MSGCHARTSERIESFAIL;

        public string MSGMAXCOLUMNS;

        public string MSGMAXROWS;

        public string MSGRESPONSELOGERROR;

        public string MSGRPTCNTRLPRTCONTAINERRORS;

        public string MSGSOURCETYPE;

        public string MSGCONTINUWITHSELECTEDSOURCE;

        public string MSGCRITERIAERROR;

        public string MSGCRITERIAUNKNOWNFORMAT;

        public string MSGDATASETCOUNTDOESNOTMATCHESULTSETDOESNOTMA;

        public string MSGDATASETMISSINGFIELD;

        public string MSGRPTGENERATORUNKNOWNDS;

        public string MSGRPTCNTRLUNKNOWNTYPE;

        public string MSGRPTCNTRLDOUBLEPARSE;

        public string MSGCONDFORMAPPLYERR;

        /// <summary>
        /// These three numbered fields come from three separate keys, matching the separate lookups
        /// in the constructor.
        /// </summary>
        public string MSGBAPIVOTNOTSUPPORTED1;

        public string MSGBAPIVOTNOTSUPPORTED2;

        public string MSGBAPIVOTNOTSUPPORTED3;

        public string MSGSERVERROWLIMITREACHED;

        public string MSGCONTINUEMAXSHEETS;

        public string MSGVALUEGENINSVR;

        public string MSGRECURSIVEPARAMETER;

        public string MSGERRORFIXEDSHEET;

        public string MSGTRANSWBCOMPAREDBVAL;

        public string MSGSYSTEMACCESSVIOLATION;

		/// <summary>
		/// Last message field. Like the others, it has exactly one matching lookup in the
		/// constructor and is null when its key is missing.
		/// </summary>
		public string MSGBULKSAVEREPUBLISH;

		/// <summary>
		/// The first get runs the lazy factory, which reads TranslationValues at that moment; every
		/// later get returns the same object. So TranslationValues must be assigned before any code
		/// touches Instance, or the instance is built from an empty dictionary and its fields stay
		/// null.
		/// </summary>
		public static Translations Instance { get { return lazy.Value; } }

        /// <summary>
        /// Static and settable at any time. It starts null until a caller assigns it or the
        /// constructor stores its fallback dictionary. Only its value at the first read of Instance
        /// feeds the fields. Assigning a new dictionary afterwards changes what this property
        /// returns but not the instance's fields, so the two can then disagree.
        /// </summary>
        public static IDictionary<string, string> TranslationValues { get; set; }

        /// <summary>
        /// The setter is public and the getter private, so outside code can assign the helper but
        /// only this class reads it. It is an instance property, so it must be set through
        /// Instance. It stays null until assigned, and the constructor does not set it.
        /// </summary>
        public ITranslateHelper Utilities { private get; set; }

        /// <summary>
        /// The lambda reads TranslationValues only when the factory runs, not when the static field
        /// is initialised, so the order of static initialisation does not matter. Lazy&lt;T&gt;
        /// built from a factory alone uses its default thread-safe mode: if several threads read
        /// Instance for the first time together, the constructor still runs once, and all of them
        /// get the same instance.
        /// </summary>
        private static readonly Lazy<Translations> lazy = new Lazy<Translations>(
			() => new Translations(TranslationValues));
	}
}
