// Stand-in for the ZKong electronic shelf label API that 031's ZKongClient calls under
// <url_zkong>/zk/: getPublicKey hands out the public half of an RSA key kept for the run; login
// decrypts the password sent (RSA PKCS#1 v1.5), registers the account's password on its first
// login and afterwards requires the same one, and answers a token derived from account and
// password plus the account's store (made on its first login). With that token: the store list,
// item import (stored per store and barcode), label binds (the item must exist), forced refresh
// of bound labels (counted) and item deletion (in a store, or in every store without storeId).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PartnerApis
{
    public static class ZKong
    {
        const string P = "zkong";
        static readonly RSACryptoServiceProvider Rsa = new RSACryptoServiceProvider(1024);

        public static Resposta Atender(Pedido p)
        {
            if (p.E("GET", "zk/user/getPublicKey")) return Ok(ChavePublica());
            var j = p.Json as JObject ?? new JObject();
            if (p.E("POST", "zk/user/login")) return Login((string)j["account"], (string)j["password"]);
            var tokens = Armazem.Colecao(P, "tokens");
            var conta = tokens[p.Headers["Authorization"] ?? ""];
            if (conta == null) return Resposta.Erro(401, "token ausente ou inválido");
            var lojas = Armazem.Colecao(P, "stores");
            var itens = Armazem.Colecao(P, "items");
            var binds = Armazem.Colecao(P, "binds");
            string loja = (string)j["storeId"];
            if (p.E("GET", "zk/store/list"))
                return Ok(new JArray(lojas.Properties().Select(x => x.Value).Where(s => (string)s["account"] == (string)conta)));
            if (loja != null && lojas[loja] == null && !p.E("POST", "zk/item/batchDeleteItem")) return Falha(1001, "loja " + loja + " inexistente");
            switch (p.Metodo + " " + p.Caminho)
            {
                case "POST zk/item/batchImportItem":
                    {
                        var lista = (j["dataList"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                        var sem = lista.Where(i => string.IsNullOrWhiteSpace((string)i["barCode"])).Count();
                        foreach (var i in lista.Where(i => !string.IsNullOrWhiteSpace((string)i["barCode"])))
                            itens[loja + ":" + (string)i["barCode"]] = i;
                        Armazem.Salvar(P);
                        return Ok(new JObject { ["successCount"] = lista.Count - sem, ["failCount"] = sem });
                    }
                case "POST zk/bind/bindItemPriceTag": return Vincular(loja, new JArray(j), itens, binds);
                case "POST zk/bind/batchBind": return Vincular(loja, j["dataList"] as JArray ?? new JArray(), itens, binds);
                case "POST zk/esl/updateForceByBarCodes":
                    {
                        var codigos = (j["barCodes"] as JArray ?? new JArray()).Select(c => (string)c).ToList();
                        int n = 0;
                        foreach (var b in binds.Properties().Where(b => b.Name.StartsWith(loja + ":") && (codigos.Count == 0 || codigos.Contains((string)b.Value["itemBarcode"]))))
                        { b.Value["refreshes"] = ((int?)b.Value["refreshes"] ?? 0) + 1; n++; }
                        Armazem.Salvar(P);
                        return Ok(new JObject { ["refreshed"] = n });
                    }
                case "POST zk/item/batchDeleteItem":
                    {
                        var codigos = (j["barcodes"] as JArray ?? new JArray()).Select(c => (string)c).ToList();
                        var apagar = itens.Properties().Where(i => (loja == null || i.Name.StartsWith(loja + ":")) && codigos.Contains((string)i.Value["barCode"])).ToList();
                        apagar.ForEach(i => i.Remove());
                        Armazem.Salvar(P);
                        return Ok(new JObject { ["deleted"] = apagar.Count });
                    }
            }
            return Resposta.Erro(404, "rota desconhecida: " + p.Metodo + " " + p.Caminho);
        }

        static Resposta Login(string conta, string senhaCifrada)
        {
            if (string.IsNullOrWhiteSpace(conta) || string.IsNullOrEmpty(senhaCifrada)) return Falha(1002, "conta ou senha ausente");
            string senha;
            try { senha = Encoding.UTF8.GetString(Rsa.Decrypt(Convert.FromBase64String(senhaCifrada), false)); }
            catch (Exception) { return Falha(1003, "senha não cifrada com a chave pública atual"); }
            var contas = Armazem.Colecao(P, "accounts");
            string hash = Hash(conta + ":" + senha);
            if (contas[conta] == null)
            {
                var lojas = Armazem.Colecao(P, "stores");
                long id = lojas.Count + 1;
                contas[conta] = new JObject { ["password"] = hash, ["merchantId"] = (1000 + contas.Count).ToString(), ["agencyId"] = 1 };
                lojas[id.ToString()] = new JObject { ["storeId"] = id, ["storeName"] = "Loja " + conta, ["externalStoreId"] = conta, ["account"] = conta, ["merchantId"] = contas[conta]["merchantId"], ["agencyId"] = 1 };
            }
            else if ((string)contas[conta]["password"] != hash) return Falha(1004, "senha inválida para a conta " + conta);
            string token = Hash("token:" + hash);
            Armazem.Colecao(P, "tokens")[token] = conta;
            Armazem.Salvar(P);
            return Ok(new JObject { ["token"] = token, ["userName"] = conta, ["currentUser"] = new JObject { ["merchantId"] = contas[conta]["merchantId"], ["agencyId"] = contas[conta]["agencyId"] } });
        }

        static Resposta Vincular(string loja, JArray lista, JObject itens, JObject binds)
        {
            var falhas = new JArray();
            foreach (JObject b in lista.OfType<JObject>())
            {
                string item = (string)b["itemBarcode"], tag = (string)b["eslBarcode"];
                if (string.IsNullOrWhiteSpace(tag) || itens[loja + ":" + item] == null) { falhas.Add(new JObject { ["itemBarcode"] = item, ["eslBarcode"] = tag, ["reason"] = "produto ou etiqueta inexistente" }); continue; }
                binds[loja + ":" + tag] = new JObject { ["itemBarcode"] = item, ["eslBarcode"] = tag, ["refreshes"] = 0 };
            }
            Armazem.Salvar(P);
            return falhas.Count == 0 ? Ok(new JObject { ["bound"] = lista.Count }) : Resposta.Ok(new JObject { ["code"] = 1005, ["success"] = false, ["message"] = falhas.Count + " vínculo(s) recusado(s)", ["data"] = falhas });
        }

        static string Hash(string s) => BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLowerInvariant();

        static Resposta Ok(JToken dados) => Resposta.Ok(new JObject { ["code"] = 200, ["success"] = true, ["message"] = "success", ["data"] = dados });

        static Resposta Falha(int codigo, string msg) => Resposta.Ok(new JObject { ["code"] = codigo, ["success"] = false, ["message"] = msg, ["data"] = null });

        /// <summary>The public key as Base64 of its DER SubjectPublicKeyInfo.</summary>
        static string ChavePublica()
        {
            var k = Rsa.ExportParameters(false);
            byte[] rsaKey = Der(0x30, Inteiro(k.Modulus).Concat(Inteiro(k.Exponent)).ToArray());
            byte[] alg = Der(0x30, new byte[] { 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01, 0x05, 0x00 });
            return Convert.ToBase64String(Der(0x30, alg.Concat(Der(0x03, new byte[] { 0 }.Concat(rsaKey).ToArray())).ToArray()));
        }

        static byte[] Inteiro(byte[] v) => Der(0x02, v[0] >= 0x80 ? new byte[] { 0 }.Concat(v).ToArray() : v);

        static byte[] Der(byte tag, byte[] conteudo)
        {
            var r = new List<byte> { tag };
            int n = conteudo.Length;
            if (n < 0x80) r.Add((byte)n);
            else if (n < 0x100) { r.Add(0x81); r.Add((byte)n); }
            else { r.Add(0x82); r.Add((byte)(n >> 8)); r.Add((byte)n); }
            r.AddRange(conteudo);
            return r.ToArray();
        }
    }
}
