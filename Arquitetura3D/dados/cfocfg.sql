-- The shape of a print template database (cfocfg\<template>.mdb): groups, sections and variables.
CREATE TABLE CfoCfggrupo (
  grupo TEXT COLLATE NOCASE PRIMARY KEY,
  logo_pagina TEXT COLLATE NOCASE,
  idioma TEXT COLLATE NOCASE,
  rtf_rodape TEXT COLLATE NOCASE,
  PosX INT,
  PosY INT,
  Rot_Font INT,
  Texto TEXT COLLATE NOCASE,
  Fonte TEXT COLLATE NOCASE
);

CREATE TABLE cfocfgsecao (
  grupo TEXT COLLATE NOCASE,
  secao TEXT COLLATE NOCASE,
  imprimir TEXT COLLATE NOCASE,
  ordem_impressao INT,
  texto_indice TEXT COLLATE NOCASE,
  PRIMARY KEY (grupo, secao)
);

CREATE TABLE cfocfgvariavel (
  grupo TEXT COLLATE NOCASE,
  secao TEXT COLLATE NOCASE,
  item TEXT COLLATE NOCASE,
  variavel TEXT COLLATE NOCASE,
  tipo TEXT COLLATE NOCASE,
  opcao TEXT COLLATE NOCASE,
  VALOR TEXT COLLATE NOCASE,
  PRIMARY KEY (grupo, secao, item, variavel)
);
