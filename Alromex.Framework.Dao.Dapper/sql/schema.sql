-- Alromex EMR database schema for PostgreSQL 15.
--
-- Loaded by scripts/db-start.sh into a fresh database (`alromex`); it can also be loaded again into
-- an existing one (every statement is CREATE ... IF NOT EXISTS / CREATE OR REPLACE).
--
-- What it supplies for the DAOs in Alromex.Framework.Dao.Dapper (their SQL is written for
-- SQL Anywhere and is not changed; where a DAO branches on ConnectionStringFactory.UsingPostgreSql the
-- PostgreSQL branch is what runs):
--   * schema `dba` (the SQL Anywhere owner), holding every table, and the database search_path
--     `dba, public`, so both `JSO2024` and `dba.JSO2024` resolve;
--   * every table and column the DAO SQL names, typed after the 003 models' properties
--     (int -> integer, string -> text, decimal -> numeric, DateTime -> date, or timestamp for
--     *DateTime/*At columns, TimeSpan -> time, byte -> smallint, bool -> smallint: the DAOs write
--     bool columns as 1/0 or '1'/'0' and compare them with integers, which a PostgreSQL boolean
--     rejects; Dapper converts smallint back to bool);
--   * per-year tables (JSO2024, ROUTEI2025, ROUTEOETC2025, CASHRECEIPT2025, ...) from 2015 up to the
--     current year, made by dba.alromex_create_year_tables(year) (call it again for a new year;
--     scripts/db-start.sh does so on every run);
--   * SQL Anywhere built-ins that the PostgreSQL-side SQL still calls: GETDATE(), YEAR(), MONTH(),
--     STRING(...);
--   * comparison operators between date/timestamp columns and text parameters (DAOs that bind a
--     date as a string: Npgsql sends it as text);
--   * SYSTABLE, the SQL Anywhere catalog view that SysTableDao reads, over pg_class.
-- Unquoted identifiers fold to lower case; every object here is created unquoted/lower case.

CREATE SCHEMA IF NOT EXISTS dba;

DO $$
BEGIN
    EXECUTE format('ALTER DATABASE %I SET search_path = dba, public', current_database());
END
$$;

SET search_path = dba, public;

-- ---------------------------------------------------------------------------
-- SQL Anywhere built-ins
-- ---------------------------------------------------------------------------

-- GETDATE(): current local date and time (UserSettingDao.Update).
CREATE OR REPLACE FUNCTION dba.getdate() RETURNS timestamp
    LANGUAGE sql STABLE AS $$ SELECT localtimestamp $$;

-- YEAR(d), MONTH(d): date parts as integers (UBEDocumentDao.GetIssuedDocumentNo, InDateDao).
-- One timestamp signature each: a date argument converts implicitly, and an untyped literal is not
-- ambiguous.
CREATE OR REPLACE FUNCTION dba.year(timestamp) RETURNS integer
    LANGUAGE sql IMMUTABLE STRICT AS $$ SELECT extract(year FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION dba.month(timestamp) RETURNS integer
    LANGUAGE sql IMMUTABLE STRICT AS $$ SELECT extract(month FROM $1)::integer $$;

-- STRING(a, b, ...): concatenation that treats NULL as an empty string (PaymentCompletedDao).
CREATE OR REPLACE FUNCTION dba.string(VARIADIC text[]) RETURNS text
    LANGUAGE sql IMMUTABLE AS $$ SELECT array_to_string($1, '') $$;

-- ---------------------------------------------------------------------------
-- date/timestamp compared with a text parameter
-- ---------------------------------------------------------------------------
-- Some DAOs bind dates as strings (SchedDao: @SDATE = day.ToString("yyyy-MM-dd"); PenChartImageDao:
-- CreatedAt BETWEEN @From AND @To with ToString'd values). Npgsql sends a string parameter as text,
-- and PostgreSQL has no date = text operator. These operators convert the text side.
-- Comparisons with an untyped literal ('2024-01-01') still resolve to date = date.

CREATE OR REPLACE FUNCTION dba.alromex_date_eq_text(date, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = $2::date $$;
CREATE OR REPLACE FUNCTION dba.alromex_date_ne_text(date, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> $2::date $$;
CREATE OR REPLACE FUNCTION dba.alromex_date_lt_text(date, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 < $2::date $$;
CREATE OR REPLACE FUNCTION dba.alromex_date_le_text(date, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <= $2::date $$;
CREATE OR REPLACE FUNCTION dba.alromex_date_gt_text(date, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 > $2::date $$;
CREATE OR REPLACE FUNCTION dba.alromex_date_ge_text(date, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 >= $2::date $$;
CREATE OR REPLACE FUNCTION dba.alromex_ts_eq_text(timestamp, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = $2::timestamp $$;
CREATE OR REPLACE FUNCTION dba.alromex_ts_ne_text(timestamp, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> $2::timestamp $$;
CREATE OR REPLACE FUNCTION dba.alromex_ts_lt_text(timestamp, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 < $2::timestamp $$;
CREATE OR REPLACE FUNCTION dba.alromex_ts_le_text(timestamp, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <= $2::timestamp $$;
CREATE OR REPLACE FUNCTION dba.alromex_ts_gt_text(timestamp, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 > $2::timestamp $$;
CREATE OR REPLACE FUNCTION dba.alromex_ts_ge_text(timestamp, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 >= $2::timestamp $$;

DO $$
DECLARE
    op record;
BEGIN
    FOR op IN
        SELECT * FROM (VALUES
            ('=', 'eq'), ('<>', 'ne'), ('<', 'lt'), ('<=', 'le'), ('>', 'gt'), ('>=', 'ge')) AS o(sym, nm)
    LOOP
        IF NOT EXISTS (SELECT 1 FROM pg_operator
                       WHERE oprname = op.sym AND oprnamespace = 'dba'::regnamespace
                         AND oprleft = 'date'::regtype AND oprright = 'text'::regtype) THEN
            EXECUTE format('CREATE OPERATOR dba.%s (LEFTARG = date, RIGHTARG = text, FUNCTION = dba.alromex_date_%s_text)',
                           op.sym, op.nm);
        END IF;
        IF NOT EXISTS (SELECT 1 FROM pg_operator
                       WHERE oprname = op.sym AND oprnamespace = 'dba'::regnamespace
                         AND oprleft = 'timestamp'::regtype AND oprright = 'text'::regtype) THEN
            EXECUTE format('CREATE OPERATOR dba.%s (LEFTARG = timestamp, RIGHTARG = text, FUNCTION = dba.alromex_ts_%s_text)',
                           op.sym, op.nm);
        END IF;
    END LOOP;
END
$$;


-- ---------------------------------------------------------------------------
-- Fixed tables
-- ---------------------------------------------------------------------------
-- Columns: the 003 model that the DAO reads the table into, plus every further column the DAO SQL
-- names. Keys that inserts leave out (and that RETURNING / @@identity callers read back:
-- PenChartDocument.ID, UBE_IssuedDocuments.IssuedDocumentsID, CheckupQuestionnaire.ID, VTG.SEQUENCE)
-- are identity columns; columns inserts leave out and later SQL filters on get the defaults
-- SQL Anywhere would supply (DELETED/MODIFYING/ISDELETED 0, ACTIVE 1, creation times now).
-- CHARTREVIEW is created here because OutpatientDao joins it and the DDL in
-- ChartReviewDao.CreateChartReviewTable is SQL Anywhere-only (LONG VARCHAR, DEFAULT CURRENT DATE,
-- BIT DEFAULT 0). CARDSNPTMP is not: CardSnpTmpDao.CreateCardSnpTmpTable creates it (valid SQL).

CREATE TABLE IF NOT EXISTS adm (
    admno integer,
    cno text,
    age text,
    jinryosil text,
    subject text,
    iwdate date,
    iwtime time,
    admpath integer,
    twdate date,
    twtime time,
    ibwonsil text,
    ward text,
    roomno text,
    bedno text,
    twtrday integer,
    state integer,
    level integer,
    doctoruid text,
    udept integer,
    ucode text,
    cardnum text,
    father text,
    chojae integer,
    juyakong integer,
    tbjinryo integer,
    brchgdate date,
    chunggu integer,
    discount integer,
    occurdate date,
    jrresult integer,
    prevjs integer,
    nextjs integer,
    imemo text,
    crelation integer,
    fregi text,
    docsetup integer,
    newcard integer,
    bcg integer,
    chgdate date,
    bdrg integer,
    drggroup integer,
    jbpaynum text,
    forceadm text,
    psypath text,
    isvat integer,
    isiwpgrade integer,
    totalbongyover integer
);

CREATE TABLE IF NOT EXISTS assentpinfo (
    cno text,
    isassent smallint,
    jsuid text,
    regdate date,
    regtime time,
    senddate date,
    seq integer
);

CREATE TABLE IF NOT EXISTS basecode (
    code_id text,
    code text,
    code_nm text,
    value1 text,
    value2 text,
    value3 text,
    value4 text
);

CREATE TABLE IF NOT EXISTS billi (
    bno integer,
    hospitalno text,
    cno text,
    attachedyear integer,
    wno integer,
    totjinryobi integer,
    chunggu integer,
    bongy integer,
    bonngy integer,
    cutprice integer,
    bonin100under integer,
    orderpri1 integer,
    orderpri2 integer,
    billpri1 integer,
    billpri2 integer,
    dcprice integer,
    preprocpri integer,
    recvamount integer,
    supportmoney integer,
    supportrson integer,
    totdiffcost integer,
    totsujinja integer,
    tudays integer,
    printmemo text,
    procstatus integer,
    isdel integer,
    active integer,
    ledgerview integer,
    issuetype integer,
    issueuserid text,
    issuedate date,
    issuetime time,
    paydate date,
    procuserid text,
    procdate date,
    proctime time,
    taxjinryobi integer,
    preproctaxpri integer,
    taxdcprice integer,
    recvtaxamount integer,
    cuttaxprice integer,
    snaddtaxpri integer
);

CREATE TABLE IF NOT EXISTS billo (LIKE billi INCLUDING ALL);

CREATE TABLE IF NOT EXISTS chartreview (
    visitnumber integer DEFAULT 0,
    chartyear integer DEFAULT 0,
    iscomplete integer DEFAULT 0,
    isasterisk integer DEFAULT 0,
    memo text,
    lastsavedoctorid text,
    lastsavedatetime timestamp DEFAULT current_date,
    isoutpatient integer DEFAULT 0,
    PRIMARY KEY (visitnumber, chartyear)
);

CREATE TABLE IF NOT EXISTS checkup (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    checkupcategorytypecodeid integer,
    patientnumber text,
    checkupdate date,
    encounteryear integer,
    checkupstatuscodeid integer,
    noticereceptiontypecodeid integer,
    postnumber text,
    address text,
    addressjson text,
    orderjson text,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS checkupconsent (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    checkupid integer,
    patientnumber text,
    patientname text,
    checkupconsentsampleid integer,
    consenttitle text,
    ubrspathname text,
    createddatetime timestamp DEFAULT localtimestamp,
    modifieddatetime timestamp DEFAULT localtimestamp,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS checkupconsentsample (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    title text,
    fullfilepathname text,
    ubrspathname text,
    width integer,
    height integer,
    activatedcheckup text,
    annotations text,
    ordernumber integer,
    modifieduserid text,
    modifieddatetime timestamp,
    isdeleted smallint DEFAULT 0,
    deleteduserid text,
    deleteddatetime timestamp,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS checkupdoctorinfo (
    userid text,
    password text,
    uname text,
    part text,
    gender text,
    reginum text,
    birthday date,
    tel text,
    postnum text,
    address text,
    doctor integer,
    yoyangnum text,
    pagenum text,
    hpnum text,
    email text,
    school text,
    graduate text,
    license text,
    splicense text,
    spsubject text,
    accessdeny integer,
    joindate date,
    dischargedate date,
    pwdinvalid integer
);

CREATE TABLE IF NOT EXISTS checkupquestionnaire (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    patientnumber text,
    checkupid integer,
    checkupyear integer,
    checkupdate date,
    iscompleted smallint DEFAULT 0,
    questionnairetype integer,
    questionnaire text,
    createddatetime timestamp DEFAULT localtimestamp,
    modifieddatetime timestamp DEFAULT localtimestamp,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS checkupresult (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    checkupid integer,
    categorydetailcodeid integer,
    questions text,
    results text,
    decisions text,
    resultstatuscodeid integer,
    modifieduserid text,
    modifieddatetime timestamp,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS consentwaitinglist (
    waitid integer GENERATED BY DEFAULT AS IDENTITY,
    documentid integer,
    issueddocumentsid integer,
    title text,
    reqpcid text,
    requserid text,
    cno text,
    patient text,
    gender text,
    birthday date,
    pregi text,
    state integer,
    issuedatetime timestamp,
    PRIMARY KEY (waitid)
);

CREATE TABLE IF NOT EXISTS cpconsult (
    sno integer GENERATED BY DEFAULT AS IDENTITY,
    cno text,
    csdate date DEFAULT current_date,
    cstime time DEFAULT localtime(0),
    consultmemo text,
    adviser text,
    active integer DEFAULT 1,
    gubun integer,
    PRIMARY KEY (sno)
);

CREATE TABLE IF NOT EXISTS cpprocedure (
    sno integer GENERATED BY DEFAULT AS IDENTITY,
    cno text,
    indate date,
    intime time,
    turn integer,
    total integer,
    tryear integer,
    intype text,
    wno integer,
    ono integer,
    trcode text,
    kname text,
    ename text,
    actor text,
    commentmemo text,
    doctor text,
    done text,
    parentkey text,
    issnorder integer,
    PRIMARY KEY (sno)
);

CREATE TABLE IF NOT EXISTS ddocdocreceipt (
    id integer,
    jkey text,
    name text,
    birthday date,
    gender text,
    phone text,
    memo text,
    status integer,
    cno text,
    wno integer,
    jsdate date,
    jstime time,
    writetime timestamp,
    jinryosil text,
    jsyear text,
    waitrank integer,
    isnewpatient smallint,
    receipttype smallint,
    visittype integer
);

CREATE TABLE IF NOT EXISTS ddocdocrsv (
    idx integer,
    rkey text,
    name text,
    birthday date,
    gender text,
    phone text,
    cno text,
    memo text,
    wno integer,
    sno integer,
    sdate date,
    stime time,
    requestedtime time,
    status integer,
    jsyear integer,
    jinryosil text,
    writetime timestamp,
    isnewpatient smallint,
    waitrank integer,
    userkey text,
    childkey text,
    visittype integer
);

CREATE TABLE IF NOT EXISTS discountlib (
    dclno integer,
    name text,
    active smallint
);

CREATE TABLE IF NOT EXISTS discountlibsub (
    dclno integer,
    dclsno integer,
    item integer,
    price numeric,
    rate numeric
);

CREATE TABLE IF NOT EXISTS discounto (
    dcno integer,
    dclno integer,
    istax smallint,
    active integer,
    attachedyear integer,
    wno integer
);

CREATE TABLE IF NOT EXISTS diseacode (
    serialno integer,
    userid text,
    ucode text,
    discode text,
    oricode text,
    ename text,
    kname text,
    oname text,
    jindept text,
    htok integer,
    anok integer,
    biok integer,
    book integer,
    kwok integer,
    chok integer,
    tuok integer,
    subject integer,
    infection text
);

CREATE TABLE IF NOT EXISTS disealib (
    discode text,
    ono integer,
    ename text,
    kname text,
    subject text,
    im integer,
    ped integer,
    obgy integer,
    os integer,
    eye integer,
    ent integer,
    js integer,
    begindate date,
    deletedate date,
    infection text,
    upage integer,
    downage integer
);

CREATE TABLE IF NOT EXISTS disealibsub (
    discode text,
    complete integer,
    sdate date
);

CREATE TABLE IF NOT EXISTS examcode (
    userid text,
    ucode text,
    cgcode text,
    kname text,
    ename text,
    exgubun integer,
    prigb integer,
    gasan integer,
    exmc text,
    sdate1 date,
    sdate2 date,
    sdate3 date,
    scost1 numeric,
    scost2 numeric,
    scost3 numeric,
    jcost1 numeric,
    jcost2 numeric,
    jcost3 numeric,
    icost1 numeric,
    icost2 numeric,
    icost3 numeric,
    bhgb integer,
    onetwo integer,
    item text,
    rsman numeric,
    reman numeric,
    refman text,
    rswom numeric,
    rewom numeric,
    refwom text,
    rschi numeric,
    rechi numeric,
    refchi text,
    refunit text,
    refdis text,
    clr integer,
    subject text,
    sitemp integer,
    itemp integer,
    stemp text,
    junyong numeric,
    cdgubun integer,
    intmonth text,
    intday text,
    unit text,
    sutaknum text,
    sample text,
    dislink text,
    inuse integer,
    resultview integer,
    sbexamtype integer,
    dislinkpopup integer,
    facecode text,
    begindate date,
    modality text
);

CREATE TABLE IF NOT EXISTS family (
    fno integer,
    cno text,
    fano integer,
    mono integer,
    wfno integer,
    fmemo text
);

CREATE TABLE IF NOT EXISTS famtemp (
    fno integer,
    cno text,
    rel integer,
    patient text,
    sex text,
    sexstr text,
    agey integer,
    agestr text,
    fano integer,
    mono integer,
    wfno integer,
    srel text,
    fmemo text,
    father text
);

CREATE TABLE IF NOT EXISTS foption (
    setuproom text,
    setupuser text,
    setupsect text,
    setupvalue text
);

CREATE TABLE IF NOT EXISTS holiday (
    year text,
    month1 text,
    month2 text,
    month3 text,
    month4 text,
    month5 text,
    month6 text,
    month7 text,
    month8 text,
    month9 text,
    month10 text,
    month11 text,
    month12 text
);

CREATE TABLE IF NOT EXISTS hosinfo (
    yoyangnum text,
    hname text,
    dpname text,
    reginum text,
    postnum text,
    address text,
    telno text,
    modemno text,
    faxno text,
    sjnum text,
    jbnum text,
    sujnum text,
    sect integer,
    step integer,
    position integer,
    grade text,
    opendate date,
    closedate date,
    yoyanghos integer,
    pharmacist integer,
    bohunuse integer,
    nosukuse integer,
    specialhos integer,
    usechoicetr integer,
    birthweakarea integer
);

CREATE TABLE IF NOT EXISTS incomeo (
    amount integer,
    bno integer,
    paymethod integer
);

CREATE TABLE IF NOT EXISTS jumsu (
    userid text,
    ucode text,
    sjumsu1 numeric,
    sjumsu2 numeric,
    sjumsu3 numeric,
    ijumsu1 numeric,
    ijumsu2 numeric,
    ijumsu3 numeric,
    jjumsu1 numeric,
    jjumsu2 numeric,
    jjumsu3 numeric,
    sugagubun text,
    tmptint integer,
    tmpint integer,
    tmpchar text,
    tmpvarchar text,
    tmpdouble numeric
);

CREATE TABLE IF NOT EXISTS methodcode (
    userid text,
    ucode text,
    method text,
    mgubun text,
    actingtime1 time,
    actingtime2 time,
    actingtime3 time,
    actingtime4 time,
    actingtime5 time,
    actingtime6 time,
    actingcount integer
);

CREATE TABLE IF NOT EXISTS modulesetting (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    userid text,
    module text,
    type text,
    value text,
    modifieddatetime timestamp DEFAULT localtimestamp,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS mukkeummain (
    userid text,
    ucode text,
    stype integer,
    kname text,
    mcost numeric,
    cgflag integer,
    tiflag integer,
    clr integer,
    phenom text,
    intmonth text,
    intday text,
    shtmemo text,
    chtmemo text,
    radioflag integer,
    imgucode text,
    wardtr integer,
    inuse integer,
    billprtitem text,
    stypesub integer
);

CREATE TABLE IF NOT EXISTS mukkeumsub (
    userid text,
    ucode text,
    scode text,
    sname text,
    stype integer,
    sday integer,
    sinit numeric,
    btr integer,
    bcg integer,
    bsn integer,
    snum integer,
    smethod text,
    clr integer,
    scnt integer,
    wardtr integer
);

CREATE TABLE IF NOT EXISTS mukkeumtype (
    viewidx integer,
    stype integer,
    typename text,
    deleted integer
);

CREATE TABLE IF NOT EXISTS obvital (
    ovno integer GENERATED BY DEFAULT AS IDENTITY,
    cno text,
    indate date,
    intime time,
    lmp date,
    edc date,
    nd integer,
    cs integer,
    childs text,
    etcmemo text,
    sitmp integer,
    itmp integer,
    stmp text,
    name1 text,
    name2 text,
    name3 text,
    name4 text,
    name5 text,
    PRIMARY KEY (ovno)
);

CREATE TABLE IF NOT EXISTS obvitalname (
    sdate date,
    name1 text,
    name2 text,
    name3 text,
    name4 text,
    name5 text
);

CREATE TABLE IF NOT EXISTS patient (
    cno text,
    name text,
    gender text,
    birthday date,
    pregi text,
    postnum text,
    address text,
    tel text,
    pmemo text,
    smemo text,
    familyid integer,
    lastvisit date,
    ucode text,
    uname text,
    udept integer,
    cardnum text,
    validdatetime timestamp,
    father text,
    crelation integer,
    fregi text,
    introname text,
    pcid text,
    intcno bigint,
    grade integer,
    oldcno text,
    export integer,
    dmno integer,
    newcard integer,
    vacmemo text,
    baseareano text,
    addrcode text,
    patient text
);

CREATE TABLE IF NOT EXISTS patient1 (
    cno text,
    postnum1 text,
    addr1 text,
    tel1 text,
    tel2 text,
    add_valid1 integer,
    add_valid2 integer,
    substance integer,
    blood integer,
    startdate date,
    email text,
    bdm integer,
    dtemp numeric,
    itemp integer,
    stemp text,
    btemp integer,
    smemortf text,
    hsick integer,
    hsickcode text,
    hsickvalid date,
    wmemo text,
    telerr integer,
    tel2err integer,
    recvmsg integer,
    disreg text,
    disregdata text,
    yeartax text,
    isnewpost text,
    jbpaynum text,
    sagonum text,
    baseareano1 text,
    addrcode1 text,
    chronic integer
);

CREATE TABLE IF NOT EXISTS patientconsultmemo (
    sno integer GENERATED BY DEFAULT AS IDENTITY,
    cno text,
    type integer,
    category integer,
    csdate date DEFAULT current_date,
    cstime time DEFAULT localtime(0),
    adviser text,
    memo text,
    memortf text,
    modifyadviser text,
    modifydate date DEFAULT current_date,
    modifytime time DEFAULT localtime(0),
    active integer DEFAULT 1,
    pin integer DEFAULT 0,
    PRIMARY KEY (sno)
);

CREATE TABLE IF NOT EXISTS patienthistory (
    seqno integer,
    cno text,
    infotype integer,
    infovalue text,
    effectdate date,
    active integer
);

CREATE TABLE IF NOT EXISTS pcinfo (
    pcid text,
    ipaddr text,
    manage1 text,
    manage2 text,
    jinryo integer,
    subject text,
    yoyangnum text,
    basicdata integer,
    charto integer,
    receipto integer,
    bhcg integer,
    physic integer,
    radiation integer,
    insur integer,
    makedrug integer,
    man1name text,
    man2name text,
    yyname text,
    receipti integer,
    charti integer,
    graphics integer,
    ekg integer,
    cpu text,
    hdd text,
    sno integer,
    jubsushow integer,
    execcheck integer,
    mid text,
    mobileinfo text
);

CREATE TABLE IF NOT EXISTS penchartdefaultsticker (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    categoryid integer,
    stickerhashpath text,
    stickerubrspath text,
    thumbnailhashpath text,
    thumbnailubrspath text,
    usedat timestamp DEFAULT localtimestamp,
    createdat timestamp DEFAULT localtimestamp,
    createduserid text,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS penchartdefaultstickercategory (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    name text,
    createdat timestamp DEFAULT localtimestamp,
    createduserid text,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS penchartdevice (
    id text,
    userid text,
    devicemanufacturer text,
    devicename text,
    isapproved smallint DEFAULT 0,
    approveddatetime timestamp,
    createddatetime timestamp DEFAULT localtimestamp,
    modifieddatetime timestamp DEFAULT localtimestamp,
    modifieduserid text,
    deviceinfo text,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS penchartdocument (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    type text,
    patientnumber text,
    version integer DEFAULT 1,
    modifying smallint DEFAULT 0,
    modifyinguserid text,
    deleted smallint DEFAULT 0,
    fileinfo text,
    thumbnail text,
    pdfname text,
    createdat timestamp DEFAULT localtimestamp,
    updatedat timestamp DEFAULT localtimestamp,
    sampledocid integer,
    lastmodifieduserid text,
    createduserid text,
    pdflocation text,
    attachments text,
    filehistory text,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS penchartfavoritesampledoc (
    userid text,
    sampledoc text
);

CREATE TABLE IF NOT EXISTS penchartimage (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    patientnumber text,
    imagehashpath text,
    imageubrspath text,
    thumbnailhashpath text,
    thumbnailubrspath text,
    usedat timestamp DEFAULT localtimestamp,
    createdat timestamp DEFAULT localtimestamp,
    createduserid text,
    PRIMARY KEY (id)
);

CREATE SEQUENCE IF NOT EXISTS penchartsampledoc_id_seq;
CREATE TABLE IF NOT EXISTS penchartsampledoc (
    id text DEFAULT nextval('penchartsampledoc_id_seq')::text,
    name text,
    version integer DEFAULT 1,
    filepath text,
    pagecount integer,
    userid text,
    createdat timestamp DEFAULT localtimestamp,
    updatedat timestamp DEFAULT localtimestamp,
    modifieduserid text,
    isdeleted smallint DEFAULT 0,
    type text,
    fileinfo text,
    thumbnailpath text,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS penchartsticker (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    categoryid integer,
    stickerhashpath text,
    stickerubrspath text,
    thumbnailhashpath text,
    thumbnailubrspath text,
    usedat timestamp DEFAULT localtimestamp,
    createdat timestamp DEFAULT localtimestamp,
    createduserid text,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS penchartstickercategory (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    name text,
    createdat timestamp DEFAULT localtimestamp,
    createduserid text,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS pilog_access (
    sno integer GENERATED BY DEFAULT AS IDENTITY,
    progname text,
    userid text,
    pcip text,
    accessdatetime timestamp,
    result integer,
    access_datetime time DEFAULT localtimestamp,
    PRIMARY KEY (sno)
);

CREATE TABLE IF NOT EXISTS rate (
    yhgb integer,
    gname text,
    jgubun integer,
    subject text,
    sdate date,
    grate numeric
);

CREATE TABLE IF NOT EXISTS reservation_gubun (
    rgno integer,
    gridorder integer,
    resgubun text,
    inuse smallint,
    msg text
);

CREATE TABLE IF NOT EXISTS reservation_gubuninfo (
    rgno integer,
    color integer,
    minutes integer
);

CREATE TABLE IF NOT EXISTS reservation_space (
    id integer,
    seq integer,
    name text,
    active integer
);

CREATE TABLE IF NOT EXISTS sched (
    sno integer,
    userid text,
    username text,
    sdate date,
    stime time,
    sflag integer,
    gubun integer,
    datasch integer,
    cno text,
    patient text,
    pregi text,
    smemo text,
    scheck integer,
    jinryosil text,
    stel text,
    regno integer,
    cancelreason text,
    rsvspace integer,
    consultant text,
    rsvkind integer,
    durationtime integer
);

CREATE TABLE IF NOT EXISTS sugacode (
    userid text,
    ucode text,
    cgcode text,
    unit text,
    kname text,
    ename text,
    sdate1 date,
    sdate2 date,
    sdate3 date,
    scost1 numeric,
    scost2 numeric,
    scost3 numeric,
    jcost1 numeric,
    jcost2 numeric,
    jcost3 numeric,
    icost1 numeric,
    icost2 numeric,
    icost3 numeric,
    gcost1 numeric,
    gcost2 numeric,
    gcost3 numeric,
    bhgb integer,
    cdgubun integer,
    onetwo integer,
    item text,
    initval numeric,
    drug integer,
    link text,
    condition integer,
    mname text,
    subject text,
    effect text,
    clr integer,
    junyong numeric,
    sepcode text,
    addok integer,
    methodr integer,
    methpri integer,
    trnum integer,
    orieffect text,
    chupsu integer,
    hyelname text,
    chkvacc integer,
    lowyak integer,
    lowyak1 integer,
    lowyak2 integer,
    lowyak3 integer,
    yakgubun integer,
    bunupcode text,
    bunupgubun integer,
    method text,
    yakcnt integer,
    inuse integer,
    oldcgcode text,
    dislink text,
    dislinkpopup integer,
    sutaknum text,
    gasan integer,
    exceptgasan integer,
    ispca integer,
    facecode text,
    begindate date,
    modality text,
    realcostflag integer,
    supportorderable integer,
    iseyelens integer,
    drgrewardrate integer
);

CREATE TABLE IF NOT EXISTS sugalib (
    sno integer,
    cgcode text,
    kname text,
    ename text,
    exmc text,
    prigb integer,
    item text,
    unit text,
    onetwo integer,
    cdgubun integer,
    sdate1 date,
    scost1 numeric,
    sdate2 date,
    scost2 numeric,
    sdate3 date,
    scost3 numeric,
    rsman numeric,
    reman numeric,
    refman text,
    rswom numeric,
    rewom numeric,
    refwom text,
    rschi numeric,
    rechi numeric,
    refchi text,
    refunit text,
    im integer,
    ped integer,
    obgy integer,
    os integer,
    eye integer,
    ent integer,
    js integer,
    jumsu1 numeric,
    jumsu2 numeric,
    jumsu3 numeric
);

CREATE TABLE IF NOT EXISTS symptomcode (
    userid text,
    ucode text,
    symptom text,
    sgubun text
);

CREATE TABLE IF NOT EXISTS trcmcode (
    userid text,
    ucode text,
    cgcode text,
    ono integer,
    trcmcode text,
    content text,
    popup integer
);

CREATE TABLE IF NOT EXISTS ube_documents (
    documentid integer GENERATED BY DEFAULT AS IDENTITY,
    categoryid integer,
    documenttypeid integer,
    documentlibid integer,
    uuid text,
    title text,
    documentbinary bytea,
    ismodify smallint,
    isdelete smallint,
    createuserid text,
    lastedituserid text,
    createddatetime timestamp,
    lasteditdatetime timestamp,
    maindocumentid integer,
    drugcount integer,
    thumbnailbinary bytea,
    documentregistertype integer,
    documentlibinfoold text,
    userdocumentlibinfoold text,
    PRIMARY KEY (documentid)
);

CREATE TABLE IF NOT EXISTS ube_issueddocumentcustomer (
    issueddocumentsid integer,
    documentid integer,
    issueddocumentno text,
    customernumber text,
    customername text
);

CREATE TABLE IF NOT EXISTS ube_issueddocuments (
    issueddocumentsid integer GENERATED BY DEFAULT AS IDENTITY,
    documentid integer,
    issueddocumentno text,
    userid text,
    title text,
    documentsavedpath text,
    createdatetime timestamp DEFAULT localtimestamp,
    lasteditdatetime timestamp DEFAULT localtimestamp,
    serviceowner text,
    dataformat text,
    PRIMARY KEY (issueddocumentsid)
);

CREATE TABLE IF NOT EXISTS uncollectedbill (
    ucbtype integer,
    issuetype integer,
    amount numeric,
    active integer,
    attachedyear integer,
    cno text,
    isdel integer
);

CREATE TABLE IF NOT EXISTS userinfo (
    userid text,
    password text,
    uname text,
    part text,
    gender text,
    reginum text,
    birthday date,
    tel text,
    postnum text,
    address text,
    doctor integer,
    yoyangnum text,
    pagenum text,
    hpnum text,
    email text,
    school text,
    graduate text,
    license text,
    splicense text,
    spsubject text,
    accessdeny integer,
    joindate date,
    dischargedate date,
    pwdinvalid integer,
    pwdsetdate date
);

CREATE TABLE IF NOT EXISTS usersetting (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    userid text,
    module text,
    key text,
    value text,
    type integer,
    modifieddatetime timestamp DEFAULT localtimestamp,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS vital (
    vno integer GENERATED BY DEFAULT AS IDENTITY,
    cno text,
    indate date,
    intime time,
    bt numeric,
    bw numeric,
    bp1 integer,
    bp2 integer,
    pr integer,
    rr integer,
    value1 text,
    value2 text,
    value3 text,
    value4 text,
    value5 text,
    value6 text,
    value7 text,
    value8 text,
    value9 text,
    value10 text,
    sitmp integer,
    itmp integer,
    stmp text,
    userid text,
    memo text,
    bmi numeric,
    bh numeric,
    PRIMARY KEY (vno)
);

CREATE TABLE IF NOT EXISTS vitalname (
    sdate date,
    name1 text,
    name2 text,
    name3 text,
    name4 text,
    name5 text
);

CREATE TABLE IF NOT EXISTS vtg (
    sequence integer GENERATED BY DEFAULT AS IDENTITY,
    groupvitalid integer,
    chartno text,
    indate date,
    intime time,
    value text,
    PRIMARY KEY (sequence)
);

CREATE TABLE IF NOT EXISTS vtgroup (
    gno integer,
    name text,
    PRIMARY KEY (gno)
);

CREATE TABLE IF NOT EXISTS waitstatuscode (
    id integer GENERATED BY DEFAULT AS IDENTITY,
    viewidx integer,
    name text,
    deletedatetime timestamp,
    progid integer,
    PRIMARY KEY (id)
);

CREATE TABLE IF NOT EXISTS yakgalib (
    cgcode text,
    cingcode text
);

-- ---------------------------------------------------------------------------
-- Per-year tables
-- ---------------------------------------------------------------------------

-- dba.alromex_create_year_tables(y) creates the tables whose names the DAOs build from a patient
-- class letter (O = outpatient, I = inpatient) and a year: JS{O/I}{yyyy}, TR..., TRETC...,
-- SUTAKCODE..., DIS..., TSUNAB..., ROUTE..., ROUTE{O/I}ETC{yyyy}, CARDSUNAB..., TRVIEWIDX..., TRMM...,
-- and CASHRECEIPT{yyyy} (no class letter). Idempotent.

CREATE OR REPLACE FUNCTION dba.alromex_create_year_tables(y integer) RETURNS void
LANGUAGE plpgsql AS $fn$
DECLARE
    c text;
BEGIN
    FOREACH c IN ARRAY ARRAY['o', 'i'] LOOP
        -- JS{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        wno integer,
        admno integer,
        cno text,
        age text,
        jsuid text,
        jsdate date,
        chojae integer,
        juyakong integer,
        jjgubun integer,
        tbjinryo integer,
        ucode text,
        cardnum text,
        father text,
        state integer,
        jinryosil text,
        jintime time,
        lastjindate date,
        yakgukno integer,
        discount integer,
        prevjs integer,
        occurdate date,
        tr01 integer,
        tr02 integer,
        tr03 integer,
        tr04 integer,
        tr05 integer,
        tr06 integer,
        tr07 integer,
        tr08 integer,
        tr09 integer,
        tr10 integer,
        tr11 integer,
        tr12 integer,
        tr13 integer,
        tr14 integer,
        tr15 integer,
        phenom text,
        jtudays integer,
        btudays integer,
        imsanguid text,
        bangsauid text,
        mulriuid text,
        jojeuid text,
        doctoruid text,
        crelation integer,
        fregi text,
        jstime time,
        lastjintime time,
        chunggu integer,
        progress integer,
        bcg integer,
        ekguid text,
        shut text,
        machid integer,
        radioid integer,
        docsetup integer,
        newcard integer,
        mresult text,
        jcolor integer,
        oneday integer,
        repeatcnt integer,
        trvaliddate text,
        bunupcode text,
        gyobudate text,
        gyobunum text,
        presmemo text,
        pharmname text,
        pharmno text,
        ktflag text,
        isdisreg text,
        gumjin integer,
        firstjindate date,
        jbpaynum text,
        isvat integer,
        isdisregdata text,
        phenomrtf text,
        disreg text
        )$t$, 'js' || c || y);
        -- Only JSO has SUBJECT/JRRESULT/UDEPT: for inpatients they live in ADM (AdmDao.SaveEncounterData,
        -- JsDao.SaveEncounterInfo sets them for 외래 only), and InDateDao's JSI JOIN ADM query names them unqualified.
        IF c = 'o' THEN
            EXECUTE format($t$ALTER TABLE dba.%I ADD COLUMN IF NOT EXISTS udept integer, ADD COLUMN IF NOT EXISTS subject text, ADD COLUMN IF NOT EXISTS jrresult integer$t$, 'js' || c || y);
        END IF;
        -- TR{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        wno integer,
        ono integer,
        pono integer,
        trcode text,
        facecode text,
        cgcode text,
        cgsuga numeric,
        ilsuga numeric,
        jbsuga numeric,
        sdate date,
        sepsymbol text,
        kname text,
        ename text,
        cdgubun integer,
        onetwo integer,
        chupsu integer,
        trday integer,
        trdose numeric,
        trmethod text,
        filmno text,
        site integer,
        shut integer,
        btr integer,
        bcg integer,
        bconv integer,
        smethod integer,
        item text,
        gasan text,
        clr integer,
        cond integer,
        sutak integer,
        sres1 text,
        sres2 text,
        mres text,
        lowyak integer,
        sutaknum integer,
        trmethod1 text,
        grate numeric,
        alo integer,
        prigb integer,
        orgonetwo integer,
        junyong integer,
        effect text,
        machuiflag integer,
        hyelname text,
        twflag integer,
        userid text,
        exsuga numeric,
        jcflag integer,
        drgrewardrate integer
        )$t$, 'tr' || c || y);
        -- TRETC{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        wno integer,
        ono integer,
        mres text,
        isublab integer,
        sres1 text,
        sres2 text,
        cres text
        )$t$, 'tretc' || c || y);
        -- SUTAKCODE{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        wno integer,
        ono integer,
        sample text,
        cgjumsu numeric,
        tmpvarchar1 text,
        tmpvarchar2 text,
        tmpvarchar3 text,
        tmpvarchar4 text,
        tmpvarchar5 text,
        tmpvarchar6 text,
        tmpvarchar7 text,
        tmpvarchar8 text,
        tmpvarchar9 text,
        tmpvarchar10 text,
        tmpvarchar11 text,
        tmpvarchar12 text,
        tmpvarchar13 text,
        tmpvarchar14 text,
        tmpvarchar15 text,
        jbjumsu numeric,
        iljumsu numeric,
        bunupcode text,
        bunupgubun integer,
        examsdate date,
        examedate date,
        tryak numeric,
        trcnt integer,
        duptrcm text,
        pttrcm text,
        jtrcm text,
        sdtrcm text,
        gjtrcm text,
        prntrcm text
        )$t$, 'sutakcode' || c || y);
        -- DIS{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        wno integer,
        ono integer,
        discode text,
        ocode text,
        scode text,
        spcode text,
        kname text,
        ename text,
        oname text,
        disdept text,
        site integer,
        bsusul integer,
        bdoubt integer,
        cause text,
        sitmp integer,
        itmp integer,
        stmp text
        )$t$, 'dis' || c || y);
        -- Only DISI has SDATE/ISDRG: DisDao.Insert writes them for 입원 only, and DisDao.GetRecentDiseases
        -- selects D.*, J.JSDATE AS SDATE ... ORDER BY SDATE for DISO, which a DISO.SDATE would make ambiguous.
        IF c = 'i' THEN
            EXECUTE format($t$ALTER TABLE dba.%I ADD COLUMN IF NOT EXISTS sdate date, ADD COLUMN IF NOT EXISTS isdrg integer$t$, 'dis' || c || y);
        END IF;
        -- TSUNAB{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        wno integer,
        admno integer,
        totjinryobi integer,
        chunggu integer,
        bongy integer,
        bonngy integer,
        cutprice integer,
        orderpri1 integer,
        orderpri2 integer,
        discountpri integer,
        billpri1 integer,
        billpri2 integer,
        recvmoney integer,
        rcvbl integer,
        refndpri integer,
        sunabuid text,
        disname text,
        stdcode text,
        trname text,
        tudays integer,
        alrdrcpt integer,
        cno text,
        moneytype integer,
        supportmoney integer,
        supportrson integer,
        printmemo text,
        totsujinja integer,
        totdiffcost integer,
        bonin100under integer
        )$t$, 'tsunab' || c || y);
        -- ROUTE{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        routeid integer,
        wno integer,
        srlno integer,
        progid smallint,
        destid text,
        deststat smallint,
        userid text,
        waitsect smallint,
        cno text,
        patient text,
        pregi text,
        age text,
        jsdate date,
        jstime time,
        gender text,
        udept smallint,
        descript text,
        descript2 text,
        waitstatus integer
        )$t$, 'route' || c || y);
        -- ROUTEETC{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        etcid integer,
        routeid integer,
        userwait double precision
        )$t$, 'route' || c || 'etc' || y);
        -- CARDSUNAB{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        wno integer,
        cardsnp integer,
        billsnp integer,
        cardtype text,
        apprno text,
        rowseq integer,
        rowenable integer
        )$t$, 'cardsunab' || c || y);
        -- TRVIEWIDX{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        ono integer,
        viewidx integer,
        wno integer
        )$t$, 'trviewidx' || c || y);
        -- TRMM{O/I}{yyyy}
        EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        cno text,
        jinmonth integer,
        shtmemo text,
        yoyangnum text
        )$t$, 'trmm' || c || y);
    END LOOP;
    -- CASHRECEIPT{yyyy}: no O/I letter
    EXECUTE format($t$CREATE TABLE IF NOT EXISTS dba.%I (
        authnum text,
        cashamt integer,
        gubun integer,
        wno integer
    )$t$, 'cashreceipt' || y);
END
$fn$;


-- Years 2015 .. the current year (JsDao and others loop up to DateTime.Now.Year, DisDao reads year-1).
DO $$
BEGIN
    FOR y IN 2015 .. extract(year FROM now())::integer LOOP
        PERFORM dba.alromex_create_year_tables(y);
    END LOOP;
END
$$;

-- ---------------------------------------------------------------------------
-- SYSTABLE: the SQL Anywhere catalog view (SysTableDao: WHERE UPPER(TABLE_NAME) = ...), over
-- pg_class. Columns follow the SysTable model (Dapper matches table_name to TableName because
-- SysTableDao turns on MatchNamesWithUnderscores). Names are reported in upper case, as SQL Anywhere
-- keeps them as created.
-- ---------------------------------------------------------------------------
CREATE OR REPLACE VIEW dba.systable AS
SELECT c.oid                                        AS table_id,
       0                                            AS file_id,
       greatest(c.reltuples, 0)::bigint             AS count,
       0                                            AS first_page,
       0                                            AS last_page,
       0                                            AS primary_root,
       c.relowner                                   AS creator,
       0                                            AS first_ext_page,
       0                                            AS last_ext_page,
       c.relpages                                   AS table_page_count,
       0                                            AS ext_page_count,
       c.oid::bigint                                AS object_id,
       upper(c.relname)::text                       AS table_name,
       CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'BASE' END::text AS table_type,
       CASE c.relkind WHEN 'v' THEN pg_get_viewdef(c.oid) END     AS view_def,
       obj_description(c.oid, 'pg_class')           AS remarks,
       'N'::text                                    AS replicate,
       NULL::text                                   AS existing_obj,
       NULL::text                                   AS remote_location,
       NULL::text                                   AS remote_objtype,
       NULL::bigint                                 AS srvid,
       NULL::text                                   AS server_type,
       0                                            AS primary_hash_limit,
       0                                            AS page_map_start,
       NULL::text                                   AS source,
       'N'::text                                    AS encrypted
FROM pg_class c
JOIN pg_namespace n ON n.oid = c.relnamespace
WHERE c.relkind IN ('r', 'v', 'p', 'm', 'f')
  AND n.nspname NOT IN ('pg_catalog', 'information_schema', 'pg_toast');

-- ---------------------------------------------------------------------------
-- makefamily(cno): the SQL Anywhere stored function FamTempDao calls
-- (`select makefamily('cno'); select * from FAMTEMP F left outer join PATIENT P ...`).
-- It refills FAMTEMP with the patient's family: every FAMILY row sharing the patient's FNO (or the
-- patient alone when there is none), REL 0 for the patient and 1 for the others, SEX/AGE from
-- PATIENT. Returns the number of rows written. A port from the callers, not from the original
-- procedure's source.
-- ---------------------------------------------------------------------------
CREATE OR REPLACE FUNCTION dba.makefamily(p_cno text) RETURNS integer
LANGUAGE plpgsql AS $fn$
DECLARE
    n integer;
BEGIN
    DELETE FROM dba.famtemp;
    INSERT INTO dba.famtemp (fno, cno, rel, patient, sex, sexstr, agey, agestr, fano, mono, wfno, srel, fmemo, father)
    SELECT f.fno,
           m.cno,
           CASE WHEN m.cno = p_cno THEN 0 ELSE 1 END,
           p.patient,
           p.gender,
           CASE WHEN p.gender IN ('M', 'm', '1', '3') THEN '남'
                WHEN p.gender IN ('F', 'f', '2', '4') THEN '여'
                ELSE p.gender END,
           extract(year FROM age(current_date, p.birthday))::integer,
           extract(year FROM age(current_date, p.birthday))::integer || '세',
           f.fano,
           f.mono,
           f.wfno,
           CASE WHEN m.cno = p_cno THEN '본인' ELSE '가족' END,
           f.fmemo,
           p.father
    FROM (SELECT DISTINCT fm.cno
          FROM dba.family fm
          WHERE fm.fno IN (SELECT fno FROM dba.family WHERE cno = p_cno)
          UNION
          SELECT p_cno) AS m
    LEFT JOIN LATERAL (SELECT * FROM dba.family x WHERE x.cno = m.cno LIMIT 1) AS f ON true
    LEFT JOIN dba.patient p ON p.cno = m.cno;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END
$fn$;
