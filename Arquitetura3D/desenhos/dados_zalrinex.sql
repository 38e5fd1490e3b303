-- dados_zalrinex.mdb in the drawings folder (Wcaminho): the project fields and the profiles
-- read by 014 RNDadosProjeto.
CREATE TABLE tblDados_projeto (
  id INTEGER PRIMARY KEY,
  grupo TEXT COLLATE NOCASE,
  campo TEXT COLLATE NOCASE,
  valor TEXT COLLATE NOCASE,
  inativo BIT
);
CREATE TABLE tblDados_perfil (
  idperfil INTEGER PRIMARY KEY,
  nome TEXT COLLATE NOCASE
);
