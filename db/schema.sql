-- The tables of the library; db/setup.sh (re)creates them in each database.
DROP TABLE IF EXISTS batch, bbmop, tbmop, bmwidthrule, bmminfo, yminfo, his_batch, his_bbmop, his_tbmop;

CREATE TABLE batch (
    id bigint PRIMARY KEY,
    productLength integer,
    productWidth integer,
    productHeight integer,
    productCount integer,
    maleFlag integer,
    content text,
    state integer,
    createTime text,
    beginTime text,
    endTime text
);

CREATE TABLE bbmop (
    id bigint PRIMARY KEY,
    batchId bigint,
    serialNo integer,
    slId integer,
    slLength integer,
    compentLength integer,
    cutLength integer,
    lostFlag integer,
    capId integer,
    capCount integer,
    state integer
);

CREATE TABLE tbmop (
    id bigint PRIMARY KEY,
    batchId bigint,
    serialNo integer,
    slId integer,
    slLength integer,
    compentLength integer,
    cutLength integer,
    lostFlag integer,
    state integer
);

CREATE TABLE bmwidthrule (
    id bigint PRIMARY KEY,
    minWidth integer,
    maxWidth integer,
    bmWidth integer,
    state integer
);

CREATE TABLE bmminfo (
    id bigint PRIMARY KEY,
    length integer,
    height integer,
    useFlag integer
);

CREATE TABLE yminfo (
    id bigint PRIMARY KEY,
    length integer,
    width integer,
    height integer,
    useFlag integer
);

-- History: the same columns, order and types as batch, bbmop and tbmop.
CREATE TABLE his_batch (LIKE batch INCLUDING ALL);
CREATE TABLE his_bbmop (LIKE bbmop INCLUDING ALL);
CREATE TABLE his_tbmop (LIKE tbmop INCLUDING ALL);
