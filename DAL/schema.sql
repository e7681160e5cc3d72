CREATE TABLE IF NOT EXISTS usuario (
    id_usuario INT AUTO_INCREMENT PRIMARY KEY,
    nome VARCHAR(100) NOT NULL,
    email VARCHAR(100) NOT NULL UNIQUE,
    senha VARCHAR(100) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tarefa (
    id_tarefa INT AUTO_INCREMENT PRIMARY KEY,
    titulo VARCHAR(100) NOT NULL,
    descricao VARCHAR(500),
    data DATETIME NOT NULL,
    prioridade VARCHAR(20),
    id_usuario INT NOT NULL,
    FOREIGN KEY (id_usuario) REFERENCES usuario (id_usuario)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS tipo_contato (
    id_tipo INT AUTO_INCREMENT PRIMARY KEY,
    tipo VARCHAR(50) NOT NULL UNIQUE
) DEFAULT CHARSET=utf8mb4;

INSERT IGNORE INTO tipo_contato (id_tipo, tipo) VALUES
    (1, 'Família'), (2, 'Amigo'), (3, 'Trabalho'), (4, 'Outro');

CREATE TABLE IF NOT EXISTS contato (
    id_contato INT AUTO_INCREMENT PRIMARY KEY,
    nome VARCHAR(100) NOT NULL,
    email VARCHAR(100),
    telefone VARCHAR(30),
    id_tipo INT NOT NULL,
    id_usuario INT NOT NULL,
    FOREIGN KEY (id_tipo) REFERENCES tipo_contato (id_tipo),
    FOREIGN KEY (id_usuario) REFERENCES usuario (id_usuario)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS endereco (
    id_endereco INT AUTO_INCREMENT PRIMARY KEY,
    logradouro VARCHAR(150),
    complemento VARCHAR(100),
    cidade VARCHAR(100),
    estado VARCHAR(50),
    cep VARCHAR(20),
    id_contato INT NOT NULL UNIQUE,
    FOREIGN KEY (id_contato) REFERENCES contato (id_contato) ON DELETE CASCADE
) DEFAULT CHARSET=utf8mb4;
